/*
 * Routes named events to handlers through a static map from event name to handler list, and
 * returns the last non-null handler result. Register adds handlers and ignores duplicates, and
 * Dispatch calls them in list order while it records the event name as in progress. An Unregister
 * made during any dispatch goes into a second map, which is drained after each dispatch ends;
 * events still running are skipped. UnregisterAll empties the map, but while an event is being
 * dispatched it only nulls the names that are not running.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// *********
/// Usage:
/// 
/// Register an event right after you receive the event, example:
///
///	Dispatcher.Register (EventDefine.xxx, HandleXXXEvent);
///		
///	IEventDta HandleXXXEvent(IEventData data = null) {
/// // Do sometine
/// 
///		return null;
///	}
///
///	Unregister an event:
///	Dispatcher.Unregister (EventDefine.xxx, HandleXXXEvent);
///
public class Dispatcher
{
	/// <summary>
	/// A handler gets the payload, which is null by default, and may return data; Dispatch keeps
	/// only the last non-null value.
	/// </summary>
	public delegate IEventData DispatchEventHandler(IEventData data = null);										// Usage Example: Dispatcher.DispatchEventHandler handler

    public static bool ShowDebugs = true;
    /// <summary>
    /// Live registrations; this is null after an unlocked UnregisterAll, and Register creates it
    /// again.
    /// </summary>
    private static Dictionary<string, List<DispatchEventHandler>> _eventMap = new Dictionary<string, List<DispatchEventHandler>>();
    /// <summary>
    /// True while any Dispatch is running, nested ones included; it sends Unregister into the
    /// queue.
    /// </summary>
    private static bool _isDispatching = false;
    private static Dictionary<string, List<DispatchEventHandler>> _unRegisterQueue = new Dictionary<string, List<DispatchEventHandler>>();
	/// <summary>
	/// Names of events being dispatched; a nested dispatch of the same name adds a second entry,
	/// and each finished dispatch removes one.
	/// </summary>
	private static List<string> _currentEventsProcessing = new List<string>();

    public static bool IsEventRegistered(string eventName) {
        return null != _eventMap && _eventMap.ContainsKey(eventName) && (_eventMap[eventName] != null);
    }
    /// <summary>
    /// Creates any collection left null, so registering works again after UnregisterAll set the map
    /// to null.
    /// </summary>
    public static void Register(string eventName, DispatchEventHandler eventHandler) {
		if (null == _eventMap)
			_eventMap = new Dictionary<string, List<DispatchEventHandler>>();

		if (null == _unRegisterQueue)
			_unRegisterQueue = new Dictionary<string, List<DispatchEventHandler>>();
		
		if (null == _currentEventsProcessing)
			_currentEventsProcessing = new List<string>();
       
		MapEvent(eventName, eventHandler, ref _eventMap);
	}


	
	
	
	private static void MapEvent(string eventName, DispatchEventHandler eventHandler, ref Dictionary<string, List<DispatchEventHandler>> eventMap)
	{
		if (null == eventMap)
			eventMap = new Dictionary<string, List<DispatchEventHandler>>();
		
		// A key left with a null list by a locked UnregisterAll falls to the else branch and gets
		// a fresh list.
		if (eventMap.ContainsKey(eventName) && null != eventMap[eventName])
		{
			List<DispatchEventHandler> dispatchHandlers = eventMap[eventName];
			if (dispatchHandlers.Contains(eventHandler))
			{
				if (ShowDebugs)
					Debug.LogWarning("This event handler is already registered! " + eventName);
			}
			else
			{
				eventMap[eventName].Add(eventHandler);
			}
		}
		else
		{
			List<DispatchEventHandler> newList = new List<DispatchEventHandler>() {
				eventHandler
			};
			eventMap[eventName] = newList;
		}
	}
	
	
	
	
	
	
	
	

	/// <summary>
	/// Unregister an event handler with the specified eventName and eventHandler.
	/// </summary>
	/// <param name='eventName'>
	/// The event name.
	/// </param>
	/// <param name='eventHandler'>
	/// The event handler.
	/// </param>
	public static void Unregister(string eventName, DispatchEventHandler eventHandler) {
	
		if (_isDispatching) {
			
			//While dispatching, the handler is queued and unregistered once the dispatch ends.
			MapEvent(eventName, eventHandler, ref _unRegisterQueue);
		} else {
            UnMapEvent(eventName, eventHandler, ref _eventMap);
        }
	}
	
	
	
	private static void UnMapEvent(string eventName, DispatchEventHandler eventHandler, ref Dictionary<string, List<DispatchEventHandler>> eventMap)
	{
		if (null != eventMap && eventMap.ContainsKey (eventName) && null != eventMap [eventName]) {
			List<DispatchEventHandler> dispatchHandlers = eventMap [eventName];

			dispatchHandlers.Remove (eventHandler);
			
			// Removing the key of an emptied list makes IsEventRegistered and Dispatch treat the
			// event as unknown.
			if (dispatchHandlers.Count == 0) {
				dispatchHandlers = null;
				eventMap.Remove(eventName);
			}
		}
		else {
            if (ShowDebugs)
                Debug.LogWarning("UnMapEvent eventName: " + eventName + " This event is not registered!");
		}
	}
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Cleans the event list, removing all the events.
	/// </summary>
    public static void UnregisterAll()
    {
        UnMapAllEvents(ref _eventMap);
		
	}
	
	
	
	
    private static void UnMapAllEvents(ref Dictionary<string, List<DispatchEventHandler>> eventMap)
	{
		bool goingToBeLocked = false;
		if (null == eventMap)
			return;
        List<string> keys = eventMap.Keys.ToList();
		for (int i = 0; i < keys.Count; i++) {
			// An event still being dispatched keeps its list, because nulling it would make the
			// running loop fail on its next Count lookup.
			if (_currentEventsProcessing.Contains(keys[i])) {
				goingToBeLocked = true;
			} else {
                eventMap[keys[i]] = null;
			}
		}
		
		// With nothing locked, the whole map passed by ref is cleared and set to null; otherwise
		// the idle names stay as keys with null lists.
		if (!goingToBeLocked) {
            eventMap.Clear();
            eventMap = null;
            keys = null;
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Runs after each dispatch: it applies queued removals to the live map, then clears the queue
	/// except for entries of events still running.
	/// </summary>
	private static void ProcessUnregisterQueue() {
		if (null == _unRegisterQueue)
			return;
		
		foreach (KeyValuePair<string, List<DispatchEventHandler>> kvp in _unRegisterQueue) {
			if (null == kvp.Value)
				continue;
			
			if (kvp.Value.Count == 0)
				continue;
			
			for (int i = 0; i < kvp.Value.Count; i++) {
				if (null == kvp.Value[i])
					continue;
				
				//Events that are still being dispatched are skipped.
				if (_currentEventsProcessing.Contains(kvp.Key))
					continue;
				
				UnMapEvent(kvp.Key, kvp.Value[i], ref _eventMap);
				
			}
		}

        // Entries of locked names survive this call; for example, handler H queued for event E
        // during a nested E dispatch is removed when the outer E dispatch ends.
        UnMapAllEvents(ref _unRegisterQueue);
	}





    public static IEventData Dispatch(string eventName) {
        return Dispatch(eventName, null);
    }

	/// <summary>
	/// Dispatch an event with the specified eventName and data.
	/// </summary>
	/// <returns>
	/// The latest handler data, NULL if there is no return type.
	/// </returns>
	/// <param name='eventName'>
	/// The event name.
	/// </param>
	/// <param name='data'> 
	/// The event data.
	/// </param>
	public static IEventData Dispatch(string eventName, IEventData data) {
        // A missing map, a missing key or a null list returns null without marking the event as
        // processing.
        if(null == _eventMap) {
            return null;
        }

        if(false == _eventMap.ContainsKey(eventName)) {
            return null;
        }

        if(null == _eventMap[eventName]) {
            return null;
        }

        // Marking the event first means an Unregister call from a handler is queued instead of
        // editing the list being walked.
        _currentEventsProcessing.Add(eventName);
		_isDispatching = true;
		IEventData returnData = null;
		
		if (false == _eventMap.ContainsKey(eventName)) {
			if(ShowDebugs)
				Debug.LogError ("Dispatcher.Dispatch() eventName: " + eventName + " key NOT found");
		} else {
			try {
				// Count is read on every pass, so handlers that a handler registers during this
				// loop also run in this dispatch.
				for(int i = 0; i < _eventMap [eventName].Count; i++) {
					IEventData dataReturned = (_eventMap [eventName][i]).Invoke(data);
					// Example: handlers that return A, null and B make Dispatch return B.
					if(null != dataReturned)
						returnData = dataReturned;
				}
			}
			catch(System.Exception exception) {			
				// Any exception stops the remaining handlers; an exception whose message contains
				// the key-not-found text is swallowed without a log.
				if(false == exception.Message.Contains("The given key was not present in the dictionary.")) {
					if(ShowDebugs)
						Debug.LogError ("EventName: " + eventName + " Message: " + exception.Message + "; StackTrace: " + exception.StackTrace + "; EventName:" + eventName);
				}
			}
		}
        
        try{
			_currentEventsProcessing.Remove(eventName);
			ProcessUnregisterQueue();
			// Stays true while an outer dispatch is still running, so nested dispatches keep
			// Unregister deferred.
			_isDispatching = _currentEventsProcessing.Count > 0;

		}catch(System.Exception exception){
			if(ShowDebugs)
				Debug.LogError ("Removing Events Processing and Unregister queue: " + eventName + " Message: " + exception.Message + "; StackTrace: " + exception.StackTrace + "; EventName:" + eventName);
		}



		return returnData;
	}
}
