using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Named local store for the models kept across runs (UserModel, TournamentModel). Set keeps the
/// object in memory; Save writes every entry as XML to persistentDataPath/&lt;name&gt;/&lt;key&gt;.xml.
/// Get returns the default of T when nothing was ever stored under the key.
/// </summary>
public class Storage
{
    private readonly string name;
    private readonly Dictionary<string, object> entries = new Dictionary<string, object>();

    public Storage(string name)
    {
        this.name = name;
    }

    private string Folder
    {
        get { return Path.Combine(Application.persistentDataPath, name); }
    }

    private string FilePath(string key)
    {
        return Path.Combine(Folder, key + ".xml");
    }

    public T Get<T>(string key)
    {
        object value;
        if (entries.TryGetValue(key, out value))
        {
            return value is T ? (T)value : default(T);
        }

        string path = FilePath(key);
        if (!File.Exists(path))
        {
            return default(T);
        }

        try
        {
            value = SerializerHelper.Deserialize(typeof(T), File.ReadAllText(path));
        }
        catch (Exception e)
        {
            // An unreadable file counts as nothing stored, so the model starts from its defaults.
            Debug.LogWarning("Storage " + name + ": cannot read " + key + ": " + e.Message);
            return default(T);
        }

        if (value != null)
        {
            entries[key] = value;
        }
        return value is T ? (T)value : default(T);
    }

    public void Set<T>(string key, T value)
    {
        entries[key] = value;
    }

    /// <summary>
    /// Writes each entry to a temporary file first and then moves it into place, so a run that
    /// stops mid-save keeps the previous file.
    /// </summary>
    public void Save()
    {
        Directory.CreateDirectory(Folder);
        foreach (KeyValuePair<string, object> entry in entries)
        {
            string path = FilePath(entry.Key);
            if (entry.Value == null)
            {
                File.Delete(path);
                continue;
            }
            string temp = path + ".tmp";
            File.WriteAllText(temp, SerializerHelper.Serialize(entry.Value));
            File.Move(temp, path, true);
        }
    }
}
