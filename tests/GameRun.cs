// Test helper: starts the game as Player does, on a fresh data folder and a fresh process state, and runs its frames.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class GameRun
{
    /// <summary>Boots as a new process of the game would: the game's static state back to its first values (on a new save folder, or the one given).</summary>
    public static void Boot(string dataDir = null)
    {
        Host.Reset();   // the previous run quits first, with its own state
        foreach (var type in typeof(MainController).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (type.TypeInitializer != null) Rerun(type.TypeInitializer);
        }
        Environment.SetEnvironmentVariable("UNITY_DATA_DIR", dataDir ?? Path.Combine(Path.GetTempPath(), "slots-test-" + Guid.NewGuid().ToString("N")));
        Player.Boot.Start(Player.Boot.FindRoot());
    }

    /// <summary>Runs a static initializer again: reflection's Invoke leaves one that already ran alone.</summary>
    static void Rerun(ConstructorInfo init)
    {
        var method = new System.Reflection.Emit.DynamicMethod("init", null, Type.EmptyTypes, init.Module, true);
        var il = method.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Call, init);
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        method.Invoke(null, null);
    }

    /// <summary>Boots and runs until the lobby is up with the loading screen gone.</summary>
    public static void ToLobby()
    {
        Boot();
        Until(() => IsOpen("Home") && !IsOpen("Loading") && ClientBase.JoinZoneResp_N != null);
    }

    public static void Until(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++) Host.Frame();
        if (!done()) throw new TimeoutException("condition not reached in " + maxFrames + " frames");
    }

    public static void Run(int frames) { Host.Run(frames); }

    public static T Active<T>() where T : Component
    {
        return Host.AllObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public static bool IsOpen(string scene) { return Host.AllObjects.Any(g => g.name == scene && g.activeInHierarchy && g.GetComponent<BaseSceneController>() != null); }

    /// <summary>The texts shown under an active object of that name.</summary>
    public static string[] Texts(string objectName)
    {
        return Host.AllObjects.Where(g => g.name == objectName && g.activeInHierarchy).Select(g => g.GetComponent<Text>())
            .Where(t => t != null).Select(t => t.text).ToArray();
    }
}
