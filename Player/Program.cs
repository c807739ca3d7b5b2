// The start: runs the game on the engine stand-in and reads typed commands on standard input so a person can play.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        const string Help = "commands: run N | call <Type> <Method> [args] | show | drop | quit";

        public static void Main(string[] args)
        {
            Boot.Start(Boot.FindRoot());
            Host.Run(1);
            Console.WriteLine(Help);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                try
                {
                    switch (words[0])
                    {
                        case "run": Host.Run(words.Length > 1 ? int.Parse(words[1]) : 1); break;
                        case "call": Console.WriteLine(Call(words[1], words[2], words.Skip(3).ToArray()) ?? "ok"); break;
                        case "show": Show(); break;
                        case "drop": Boot.Server.DropLink(); break;
                        case "quit": return;
                        default: Console.WriteLine(Help); break;
                    }
                }
                catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
            }
        }

        /// <summary>Calls a public method of the active component of that type, as a button in the scene would.</summary>
        public static object Call(string typeName, string method, params string[] args)
        {
            var target = Host.AllObjects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == typeName);
            if (target == null) return "no active " + typeName;
            var m = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .First(x => x.Name == method && x.GetParameters().Length >= args.Length
                            && x.GetParameters().Skip(args.Length).All(p => p.IsOptional));
            var values = m.GetParameters().Select((p, i) => i < args.Length
                ? (p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i]) : Convert.ChangeType(args[i], p.ParameterType))
                : p.DefaultValue).ToArray();
            var result = m.Invoke(target, values);
            if (result is System.Collections.IEnumerator) target.StartCoroutine((System.Collections.IEnumerator)result);
            return result;
        }

        /// <summary>Prints the scene, the player's numbers, and each active object showing a text.</summary>
        public static void Show()
        {
            var zone = ClientBase.JoinZoneResp_N;
            var scene = MainController.Instance.CurrentScene;
            var open = Host.AllObjects.Where(g => g.activeInHierarchy && g.GetComponent<BaseSceneController>() != null).Select(g => g.name);
            Console.WriteLine("scene: " + (scene == null ? "-" : scene.name) + " (open: " + string.Join(", ", open) + ")" + (zone == null ? "" :
                "  chips: " + zone.chips + "  level: " + zone.game_level + "  exp: " + zone.exp + "/" + zone.need_exp));
            var lines = Host.AllObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Text>())
                .Where(t => !string.IsNullOrEmpty(t.text)).Select(t => Path(t.transform) + ": " + t.text);
            foreach (var same in lines.GroupBy(l => l))
                Console.WriteLine("  " + same.Key + (same.Count() > 1 ? "  (x" + same.Count() + ")" : ""));
        }

        static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
    }
}
