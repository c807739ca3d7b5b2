using System;
using System.Collections.Generic;

/// <summary>
/// Provides methods to register and retrieve services.
/// </summary>
public static class ServiceFactory
{
    /// <summary>
    /// Null until first use, and again after Clear. Each entry point recreates it lazily, so calls
    /// after Clear still work.
    /// </summary>
    private static Dictionary<string, object> _services;

    /// <summary>
    /// Registers a service obj with the ServiceFactory.
    /// Do not register concrete classes or do not use this in conjunction with GetInstance() after a call to Inject().
    /// Be sure that you register an interface with the implementing instance, or a concrete class with an instance of the same.
    /// </summary>
    /// <typeparam name="T">The type, usually an interface or abstract, to register for the given service obj.</typeparam>
    /// <param name="obj">The obj to inject into the ServiceFactory.</param>
    public static void Inject<T>(T obj)
    {
        if (_services == null)
        {
            _services = new Dictionary<string, object>();
        }

        // Services are keyed by full type name, so registering an interface and its concrete class
        // makes two separate entries.
        string typeKey = typeof(T).FullName;

        // The first registration wins; a later call for the same type is silently ignored.
        if (_services.ContainsKey(typeKey))
            return;

        _services.Add(typeKey, obj);
    }

    /// <summary>
    /// Registers a service obj with the ServiceFactory.
    /// Do not register concrete classes or do not use this in conjunction with GetInstance() after a call to Inject().
    /// Be sure that you register an interface with the implementing instance, or a concrete class with an instance of the same.
    /// </summary>
    /// <typeparam name="T">The type, usually an interface or abstract, to register for the given service obj.</typeparam>
    /// <param name="obj">The obj to inject into the ServiceFactory.</param>
    /// <param name="overwrite">If true, will overwrite any obj previously set for this registry interface.</param>
    public static void Inject<T>(T obj, bool overwrite)
    {
        if (_services == null) _services = new Dictionary<string, object>();

        var typeKey = typeof(T).FullName;

        // With overwrite the indexer replaces any existing entry. Without it, this behaves like
        // the single-argument Inject.
        if (overwrite)
            _services[typeKey] = obj;
        else
        {
            if (_services.ContainsKey(typeKey))
                return;

            _services.Add(typeKey, obj);
        }
    }

    /// <summary>
    /// Removes a registered class or interface from the ServiceFactory
    /// </summary>
    /// <typeparam name="T">The type of the class or interface to remove from the registry</typeparam>
    public static void Remove<T>()
    {
        //Am I empty already?
        if (_services == null) return;

        var typeKey = typeof(T).FullName;

        // Removing an unregistered type is a no-op, not an error.
        if (_services.ContainsKey(typeKey))
            _services.Remove(typeKey);
    }

    /// <summary>
    /// Clears the ServiceFactory data.
    /// </summary>
    public static void Clear()
    {
        // This drops every instance at once. The next Inject or GetInstance starts an empty
        // registry.
        _services = null;
    }

    /// <summary>
    /// Gets the instance of the service registered with this type.
    /// If no instance is found and T is a concrete type, an instance is auto-created and returned.
    /// </summary>
    /// <typeparam name="T">The type of the service to get the instance of.</typeparam>
    /// <returns>The instance of the service.</returns>
    public static T GetInstance<T>()
    {
        if (_services == null) _services = new Dictionary<string, object>();

        var typeKey = typeof(T).FullName;

        if (!_services.ContainsKey(typeKey))
        {
            // An interface cannot be constructed, so it must be registered with Inject first.
            // Abstract classes pass this check, and Activator then throws for them.
            if (typeof(T).IsInterface)
            {
                throw new ArgumentException("Unable to auto-register the interface (" + typeof(T).Name + ").  Use Inject() instead.");
            }

            //this is required, because IL2CPP has issues with "new" generics
            var newTypeInstance = Activator.CreateInstance<T>();
            // This stores the created instance, so every later call returns the same object. T
            // needs a public parameterless constructor.
            Inject(newTypeInstance);
        }

        return (T) _services[typeKey];
    }

    /// <summary>
    /// Non-generic twin for callers that only hold a Type. It shares the same key space, so a type
    /// created here is also returned by GetInstance&lt;T&gt;.
    /// </summary>
    public static object GetInstance(Type type)
    {
        if (_services == null) _services = new Dictionary<string, object>();

        var typeKey = type.FullName;

        if (!_services.ContainsKey(typeKey))
        {
            if (type.IsInterface)
            {
                throw new ArgumentException("Unable to auto-register an interface.  Use Inject() instead.");
            }

            //this is required, because IL2CPP has issues with "new" generics
            var newTypeInstance = Activator.CreateInstance(type);
            // Added directly, which would throw if the key existed, but the check above rules that
            // out.
            _services.Add(typeKey, newTypeInstance);
        }

        return _services[typeKey];
    }
}
