// The start: runs the game on the engine stand-in and reads typed commands on standard input so a person can play.
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        const string Help = "commands: run N | call <Type> <Method> [args] | press <path> [<Method> [args]] | type <path> [text] | hold <path> | release"
            + " | drag <path> <path> | pause | resume | show | drop | quit";
        static PointerEventData s_Held;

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
                        case "press": Console.WriteLine(Press(Find(words[1]), words.Skip(2).ToArray()) ?? "ok"); break;
                        case "type": Type(Find(words[1]), string.Join(" ", words.Skip(2))); break;
                        case "hold": Hold(Find(words[1])); break;
                        case "release": Release(); break;
                        case "drag": Drag(Find(words[1]), Find(words[2])); break;
                        case "pause": Host.Pause(true); break;
                        case "resume": Host.Pause(false); break;
                        case "show": Show(); break;
                        case "drop": Boot.Server.DropLink(); break;
                        case "quit": Host.Quit(); return;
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
            return Invoke(target, Method(target, method, args.Length), args);
        }

        /// <summary>The public method of that name taking these many arguments (the rest optional).</summary>
        static MethodInfo Method(MonoBehaviour target, string method, int count)
        {
            return target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length >= count && x.GetParameters().Skip(count).All(p => p.IsOptional));
        }

        static object Invoke(MonoBehaviour target, MethodInfo m, string[] args)
        {
            if (m == null) return "no such method";
            var values = m.GetParameters().Select((p, i) => i < args.Length
                ? (p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i]) : Convert.ChangeType(args[i], p.ParameterType))
                : p.DefaultValue).ToArray();
            var result = m.Invoke(target, values);
            if (result is System.Collections.IEnumerator) target.StartCoroutine((System.Collections.IEnumerator)result);
            return result;
        }

        /// <summary>
        /// The object at a path as show prints it (name[i]: the i-th of the siblings of that name), active or not.
        /// </summary>
        public static GameObject Find(string path)
        {
            Transform found = null;
            foreach (var part in path.Split('/'))
            {
                var m = Regex.Match(part, @"^(.*?)(?:\[(\d+)\])?$");
                found = Siblings(found).Where(t => t.name == m.Groups[1].Value).ElementAtOrDefault(m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0);
                if (found == null) throw new ArgumentException("no object " + path);
            }
            return found.gameObject;
        }

        /// <summary>A tap on the object: it becomes the selected object, then its button's onClick runs, or the named method
        /// of a component on it (active or not, as a scene button's listener can call).</summary>
        public static object Press(GameObject go, params string[] args)
        {
            EventSystem.current.SetSelectedGameObject(go);
            if (args.Length == 0) return Click(go) ? null : "no active button";
            var target = go.GetComponents<MonoBehaviour>().FirstOrDefault(c => Method(c, args[0], args.Length - 1) != null);
            if (target == null) return "no method " + args[0];
            return Invoke(target, Method(target, args[0], args.Length - 1), args.Skip(1).ToArray());
        }

        static bool Click(GameObject go)
        {
            var button = go.GetComponent<Button>();
            if (button == null || !button.isActiveAndEnabled || !button.interactable) return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>Types a text (empty too) into the input field at the path, selected as a tap on it does.</summary>
        public static void Type(GameObject go, string text)
        {
            EventSystem.current.SetSelectedGameObject(go);
            go.GetComponent<InputField>().text = text;
        }

        /// <summary>A finger put down on the object: it is selected, its pointer-down handlers get the event data Unity gives.</summary>
        public static void Hold(GameObject go)
        {
            s_Held = new PointerEventData { position = ScreenPoint(go), pointerPress = go, eligibleForClick = true };
            EventSystem.current.SetSelectedGameObject(go);
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(s_Held));
        }

        /// <summary>The finger lifted, as Unity's input module sends it: pointer up, the click if it still is one, the drop and the drag's end.</summary>
        public static void Release(GameObject over = null)
        {
            var data = s_Held;
            s_Held = null;
            Send<IPointerUpHandler>(data.pointerPress, h => h.OnPointerUp(data));
            if (data.eligibleForClick) Click(data.pointerPress);
            if (data.pointerDrag == null) return;
            Send<IDropHandler>(over, h => h.OnDrop(data));
            Send<IEndDragHandler>(data.pointerDrag, h => h.OnEndDrag(data));
        }

        /// <summary>Held on one object, moved over the other and lifted there.</summary>
        public static void Drag(GameObject from, GameObject to)
        {
            Hold(from);
            var data = s_Held;
            data.pointerDrag = from;
            data.eligibleForClick = false;
            Send<IBeginDragHandler>(from, h => h.OnBeginDrag(data));
            data.position = ScreenPoint(to);
            Send<IDragHandler>(from, h => h.OnDrag(data));
            Release(to);
        }

        static void Send<T>(GameObject go, Action<T> handler) where T : IEventSystemHandler
        {
            foreach (var h in go.GetComponents<T>()) if (((Behaviour)(object)h).isActiveAndEnabled) handler(h);
        }

        /// <summary>Where the object is on the screen (the engine's screen centre is the world's origin).</summary>
        static Vector2 ScreenPoint(GameObject go) { return (Vector2)go.transform.position + new Vector2(Screen.width / 2f, Screen.height / 2f); }

        /// <summary>Prints the scene, the player's numbers, the views up, the machine's reels, and each active object showing a text.</summary>
        public static void Show()
        {
            var zone = ClientBase.JoinZoneResp_N;
            var scene = MainController.Instance.CurrentScene;
            var roots = Host.AllObjects.Where(g => g.activeInHierarchy && g.GetComponent<BaseSceneController>() != null).ToList();
            var open = roots.Select(g => g.name);
            var machine = SlotMachineController.Instance;
            Console.WriteLine("scene: " + (scene == null ? "-" : scene.name) + " (open: " + string.Join(", ", open) + ")" + (zone == null ? "" :
                "  chips: " + zone.chips + "  level: " + zone.game_level + "  exp: " + zone.exp + "/" + zone.need_exp + "  avatar: " + zone.user_info.avatar)
                + (machine == null ? "" : "  machine: " + machine.name));
            // A view: a panel (not a label) that is up, with parts of its own up, or else a game component; the machine's too.
            foreach (var root in roots.Concat(machine == null ? new GameObject[0] : new[] { machine.gameObject }))
            {
                var views = root.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf && t.GetComponent<Text>() == null
                    && (t.childCount > 0 ? t.Cast<Transform>().Any(c => c.gameObject.activeSelf)
                        : t.GetComponents<MonoBehaviour>().Any(c => c.GetType().Assembly == typeof(MainController).Assembly))).Select(t => Path(t)).ToList();
                if (views.Count > 0) Console.WriteLine("  " + root.name + " shows: " + string.Join(", ", views));
            }
            // The machine's reels as they stand after the stop: each row's symbol ids, top row first (the controller holds each reel bottom first).
            if (machine != null && machine.CurReelSymbolResultListDic != null)
            {
                var reels = machine.CurReelSymbolResultListDic.OrderBy(r => r.Key).Select(r => r.Value).ToList();
                for (int row = reels.Max(r => r.Count) - 1; row >= 0; row--)
                    Console.WriteLine("  reels: " + string.Join(" ", reels.Select(r => row < r.Count && r[row] != null && r[row].CurSymbolData != null ? r[row].CurSymbolData.Id.ToString() : "-")));
            }
            var active = Host.AllObjects.Where(g => g.activeInHierarchy).ToList();
            var lines = active.SelectMany(g => g.GetComponents<Text>()).Where(t => !string.IsNullOrEmpty(t.text)).Select(t => Path(t.transform) + ": " + t.text)
                .Concat(active.SelectMany(g => g.GetComponents<InputField>()).Select(f => Path(f.transform) + " (input): " + f.text))
                .Concat(active.SelectMany(g => g.GetComponents<AudioSource>()).Where(a => a.isPlaying && a.loop).Select(a => Path(a.transform) + " (playing): " + a.clip.name))
                .Concat(active.SelectMany(g => g.GetComponents<SymbolEffectController>()).Where(e => e.EffectList != null).SelectMany(e => e.EffectList).Where(s => s.gameObject.activeSelf).Select(s => Path(s.transform) + " (effect up)"));
            foreach (var same in lines.GroupBy(l => l))
                Console.WriteLine("  " + same.Key + (same.Count() > 1 ? "  (x" + same.Count() + ")" : ""));
            foreach (var n in LocalNotification.Scheduled)
                Console.WriteLine("  notification " + n.Id + " in " + TimeSpan.FromSeconds(n.DelayMs / 1000) + (n.RepeatMs > 0 ? " every " + TimeSpan.FromSeconds(n.RepeatMs / 1000) : "") + ": " + n.Message);
        }

        /// <summary>The object's path, with an index where siblings share its name.</summary>
        static string Path(Transform t)
        {
            var same = Siblings(t.parent).Where(x => x.name == t.name).ToList();
            var name = t.name + (same.Count > 1 ? "[" + same.IndexOf(t) + "]" : "");
            return t.parent == null ? name : Path(t.parent) + "/" + name;
        }

        /// <summary>The children of a transform, or the root objects.</summary>
        static System.Collections.Generic.IEnumerable<Transform> Siblings(Transform parent)
        {
            return parent == null ? Host.AllObjects.Select(g => g.transform).Where(t => t.parent == null) : parent.Cast<Transform>();
        }
    }
}
