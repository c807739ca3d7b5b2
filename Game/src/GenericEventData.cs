using System.Collections.Generic;

	/// 
	/// GenericEventData is a basic EventData type that allows for arguments to be added or removed 
	/// as need from an event.
    /// Example:
    ///     // On caller:
    ///     GenericEventData eventData = new GenericEventData();
    ///     eventData.AddArg("TestArgKey1", this);
    ///		eventData.AddArg("TestArgKey2", "I want to say something");
    ///		
    ///     // On receiver:
    ///     public IEventDta HandleXXXEvent(IEventData data = null) {
    ///         GenericEventData testEventData = (GenericEventData)data
    ///         Debug.Log(testEventData.GetArg<string>("TestArgKey1"));
    ///         Debug.Log(testEventData.GetArg<string>("TestArgKey2"));
    ///         return null;
    ///     }
    ///

public class GenericEventData : IEventData {
	/// <summary>
	/// Names are stored lowercased, so AddArg and GetArg ignore case.
	/// </summary>
	public Dictionary<string, object> _argumentMap;
	public GenericEventData() {
		//Creates an empty GenericEventData
		_argumentMap = new Dictionary<string, object>();
	}
	
	///
	/// Add a named argument to the data.  names can be fetched with GetArg<T>("name").
	///
	public void AddArg(string argName, object arg) {
		string name = argName.ToLower();
		// The first value wins, and a later AddArg under the same name is ignored.
		if (!_argumentMap.ContainsKey(name)) {
			_argumentMap[name] = arg;
		}
	}
	
	///
	/// Returns the object associated with the specified arg name or null.
	///
	public object GetArg(string argName) {
		string name = argName.ToLower();
		if (_argumentMap.ContainsKey(name)) {
			return _argumentMap[name];
		}
		return null;
	}
	
	///
	/// Returns object cast as type T or default(T).
	///
	public T GetArg<T>(string argName) {
		string name = argName.ToLower();
		if (_argumentMap.ContainsKey(name)) {
			// Throws if the stored value cannot be cast to T.
			return (T) _argumentMap[name];
		}
		// For value types a missing name looks like a stored default, for example 0 for int.
		return default(T);
	}
}
