/*
 * While enabled, registers a log handler that writes a fixed console line for each exception-type
 * entry and ignores other log types; disabling unregisters it by passing null.
 */
using UnityEngine;

public class CatchException : MonoBehaviour {

    void OnEnable()
    {
        Application.RegisterLogCallback(HandleLogEntry);
    }

    void OnDisable()
    {
        Application.RegisterLogCallback(null);
    }

    void HandleLogEntry(string logEntry, string stackTrace, LogType logType)
    {
        if (logType != LogType.Exception)
            return;

        System.Console.WriteLine("caught an exception being thrown");
    }

    void Update()
    {
    }
}
