// Stand-in for the Unity engine API (host, frame loop, life cycle, coroutines, scenes, prefabs, Instantiate) — written for this project; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What Unity's player does around the scripts: settings, registered scenes/prefabs and the frame loop.</summary>
    public static class Host
    {
        public static string DataPath = Environment.GetEnvironmentVariable("UNITY_DATA_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");
        public static string CdnRoot = Environment.GetEnvironmentVariable("UNITY_CDN_DIR");
        public static string ResourcesRoot = Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR");
        public static float FrameStep = 1 / 30f;
        /// <summary>"Type.field" names that the scene files leave empty (set at run time): they get no placeholder.</summary>
        public static readonly HashSet<string> EmptyFields = new HashSet<string>();

        internal const string DontDestroyScene = "DontDestroyOnLoad";
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Action<GameObject>> s_Prefabs = new Dictionary<string, Action<GameObject>>();
        static readonly Dictionary<string, GameObject> s_Templates = new Dictionary<string, GameObject>();
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<KeyValuePair<string, LoadSceneMode>> s_PendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();
        internal static readonly List<string> s_LoadedScenes = new List<string>();
        internal static string s_ActiveScene = "";
        static List<GameObject> s_Building;
        static string s_BuildingScene;
        static bool s_BuildingTemplate;
        static int s_Suspend;
        static bool s_InEndOfFrame;

        public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }
        public static void RegisterPrefab(string path, Action<GameObject> build) { s_Prefabs[path] = build; s_Templates.Remove(path); }
        public static IEnumerable<GameObject> AllObjects { get { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); } }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Frame(); }

        /// <summary>One frame: pending scene loads, Start, Update, coroutines, LateUpdate, end of frame, destroys.</summary>
        public static void Frame()
        {
            Time.Advance(FrameStep);
            while (s_PendingLoads.Count > 0)
            {
                var load = s_PendingLoads[0];
                s_PendingLoads.RemoveAt(0);
                LoadNow(load.Key, load.Value);
            }
            var list = s_Behaviours.ToArray();
            foreach (var b in list) if (Live(b) && !b.m_Started) { b.m_Started = true; Call(b, "Start"); }
            // Only coroutines waiting on WaitForFixedUpdate are resumed here, once per frame. No
            // FixedUpdate message is ever sent to behaviours. Unity, by contrast, calls
            // FixedUpdate on each active behaviour zero or more times per frame, according to its
            // fixed time step.
            RunCoroutines(Phase.Fixed);
            foreach (var b in list)
                if (Live(b))
                {
                    if (!b.m_Started) { b.m_Started = true; Call(b, "Start"); }
                    Call(b, "Update");
                }
            RunCoroutines(Phase.Update);
            foreach (var b in list) if (Live(b) && b.m_Started) Call(b, "LateUpdate");
            s_InEndOfFrame = true;
            RunCoroutines(Phase.EndOfFrame);
            s_InEndOfFrame = false;
            ProcessDestroyQueue();
        }

        /// <summary>Unity's quit path: OnApplicationQuit to each running behaviour, then every object destroyed (OnDisable, OnDestroy).</summary>
        public static void Quit()
        {
            foreach (var b in s_Behaviours.ToArray()) if (Live(b)) Call(b, "OnApplicationQuit");
            DestroyAll();
        }

        /// <summary>The player going to the background (true) or coming back (false): OnApplicationPause to each running behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (var b in s_Behaviours.ToArray()) if (Live(b)) Call(b, "OnApplicationPause", paused);
        }

        static void DestroyAll() { foreach (var go in s_Objects.ToArray()) if (go.transform.m_Parent == null) DestroyNow(go); }

        /// <summary>Destroy everything, forget registrations and scenes, time back to 0.</summary>
        public static void Reset()
        {
            DestroyAll();
            foreach (var t in s_Templates.Values) t.m_Destroyed = true;
            s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_DestroyQueue.Clear(); s_PendingLoads.Clear();
            s_Scenes.Clear(); s_Prefabs.Clear(); s_Templates.Clear(); s_LoadedScenes.Clear();
            s_ActiveScene = ""; s_Building = null; s_BuildingScene = null; s_BuildingTemplate = false; s_Suspend = 0;
            Time.Reset();
        }

        // ---------------- objects and life cycle ----------------

        internal static void OnCreated(GameObject go)
        {
            go.m_Scene = s_BuildingScene ?? s_ActiveScene;
            if (s_BuildingTemplate) go.m_Template = true; else s_Objects.Add(go);
            if (s_Building != null) s_Building.Add(go);
        }

        internal static void OnComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            if (!c.gameObject.m_Template) s_Behaviours.Add(mb);
            UpdateState(mb);
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.m_Destroyed && b.m_Awoken && b.m_Enabled && !b.gameObject.IsTemplate && b.gameObject.activeInHierarchy;
        }

        internal static void Refresh(Behaviour b) { if (b is MonoBehaviour mb) UpdateState(mb); }
        internal static void Refresh(GameObject go)
        {
            if (s_Suspend > 0) return;
            foreach (var c in go.m_Components.ToArray()) if (c is MonoBehaviour mb) UpdateState(mb);
            foreach (var child in go.transform.m_Children.ToArray()) Refresh(child.gameObject);
        }

        static void UpdateState(MonoBehaviour b)
        {
            if (s_Suspend > 0 || b.m_Destroyed || b.gameObject.IsTemplate) return;
            if (!b.gameObject.activeInHierarchy)
            {
                if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable"); }
                StopCoroutines(b, c => true);
                return;
            }
            if (!b.m_Awoken) { b.m_Awoken = true; Call(b, "Awake"); if (b.m_Destroyed) return; }
            bool want = b.m_Enabled && b.gameObject.activeInHierarchy;
            if (want != b.m_OnEnabled) { b.m_OnEnabled = want; Call(b, want ? "OnEnable" : "OnDisable"); }
        }

        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, params Type[] args)
        {
            var key = new KeyValuePair<Type, string>(type, args.Length == 0 ? name : name + "(" + args[0].Name);
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
            return s_Methods[key] = m;
        }

        /// <summary>Sends a message as Unity does: to the method of that name taking no argument, or taking the one bool given.</summary>
        static void Call(MonoBehaviour b, string message, bool? arg = null)
        {
            var m = arg == null ? FindMethod(b.GetType(), message) : FindMethod(b.GetType(), message, typeof(bool));
            if (m == null) return;
            try { m.Invoke(b, arg == null ? null : new object[] { arg.Value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        internal static void QueueDestroy(Object obj, float t) { s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t)); }

        static void ProcessDestroyQueue()
        {
            for (int i = 0; i < s_DestroyQueue.Count; i++)
            {
                if (s_DestroyQueue[i].Value > Time.s_Time + 1e-5) continue;
                var obj = s_DestroyQueue[i].Key;
                s_DestroyQueue.RemoveAt(i--);
                DestroyNow(obj);
            }
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Objects.RemoveAll(g => g.m_Destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                var behaviours = go.GetComponentsInChildren<MonoBehaviour>(true);
                foreach (var b in behaviours) if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable"); }
                foreach (var b in behaviours) { StopCoroutines(b, c => true); if (b.m_Awoken && !b.m_Destroyed) Call(b, "OnDestroy"); }
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component)
            {
                var c = (Component)obj;
                var b = c as MonoBehaviour;
                if (b != null)
                {
                    if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable"); }
                    StopCoroutines(b, x => true);
                    if (b.m_Awoken) Call(b, "OnDestroy");
                }
                c.m_Destroyed = true;
                c.gameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (var c in go.m_Components) c.m_Destroyed = true;
            foreach (var child in go.transform.m_Children) MarkDestroyed(child.gameObject);
        }

        // ---------------- coroutines ----------------

        enum Phase { Fixed, Update, EndOfFrame }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) { Debug.LogError("Coroutine routine is null"); return null; }
            if (owner.m_Destroyed || !owner.gameObject.activeInHierarchy || owner.gameObject.IsTemplate)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Root = routine, m_Method = method };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in s_Coroutines) if (c.m_Owner == (object)owner && !c.m_Done && which(c)) c.m_Done = true;
        }

        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                var top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.m_Done = true; break; }
                if (c.m_Done) break;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count > 0) continue;
                    c.m_Done = true;
                    foreach (var waiter in s_Coroutines.ToArray())
                        if (!waiter.m_Done && waiter.m_Wait == (object)c) { waiter.m_Wait = null; Step(waiter); }
                    break;
                }
                var y = top.Current;
                if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
                c.m_Wait = y;
                c.m_Frame = Time.frameCount;
                c.m_InEndOfFrame = s_InEndOfFrame;
                if (y is WaitForSeconds) c.m_Until = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
        }

        static bool Ready(Coroutine c, Phase phase)
        {
            var w = c.m_Wait;
            bool later = Time.frameCount > c.m_Frame;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame && (later || !c.m_InEndOfFrame);
            if (w is WaitForFixedUpdate) return phase == Phase.Fixed && later;
            if (phase != Phase.Update) return false;
            if (w is WaitForSeconds) return later && Time.s_Time + 1e-5 >= c.m_Until;
            if (w is Coroutine) return ((Coroutine)w).m_Done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return later;
        }

        static void RunCoroutines(Phase phase)
        {
            foreach (var c in s_Coroutines.ToArray()) if (!c.m_Done && Ready(c, phase)) Step(c);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---------------- scenes ----------------

        internal static void QueueLoad(string name, LoadSceneMode mode) { s_PendingLoads.Add(new KeyValuePair<string, LoadSceneMode>(name, mode)); }

        static void LoadNow(string name, LoadSceneMode mode)
        {
            Action build;
            if (!s_Scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (var s in s_LoadedScenes.ToArray()) UnloadScene(s, true);
                s_ActiveScene = name;
            }
            s_LoadedScenes.Add(name);
            if (s_ActiveScene == "") s_ActiveScene = name;
            var created = Build(name, false, build);
            foreach (var go in created)
                foreach (var c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) UpdateState(mb);
        }

        internal static bool UnloadScene(string name, bool now)
        {
            // A scene is removed even when it is the last one loaded, which leaves the active
            // scene empty. Unity does not support unloading the last loaded scene and refuses it.
            if (!s_LoadedScenes.Remove(name)) return false;
            foreach (var go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.transform.m_Parent == null && go.m_Scene == name)
                {
                    if (now) DestroyNow(go); else QueueDestroy(go, 0);
                }
            if (s_ActiveScene == name) s_ActiveScene = s_LoadedScenes.Count > 0 ? s_LoadedScenes[0] : "";
            return true;
        }

        /// <summary>Runs a scene/prefab build with life cycle held back, then fills the null serialized references.</summary>
        static List<GameObject> Build(string scene, bool template, Action build)
        {
            var saved = Tuple.Create(s_Building, s_BuildingScene, s_BuildingTemplate);
            var created = new List<GameObject>();
            s_Building = created; s_BuildingScene = scene; s_BuildingTemplate = template; s_Suspend++;
            try
            {
                build();
                Placeholders.Fill(created);
            }
            finally
            {
                s_Building = saved.Item1; s_BuildingScene = saved.Item2; s_BuildingTemplate = saved.Item3; s_Suspend--;
            }
            return created;
        }

        internal static GameObject GetTemplate(string path)
        {
            GameObject t;
            if (s_Templates.TryGetValue(path, out t)) return t;
            Action<GameObject> build;
            if (!s_Prefabs.TryGetValue(path, out build)) return null;
            Build(null, true, () =>
            {
                t = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                build(t);
            });
            return s_Templates[path] = t;
        }

        internal static bool HasPrefab(string path) { return s_Prefabs.ContainsKey(path); }

        // ---------------- Instantiate ----------------

        internal static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return original.CloneAsset();
            var map = new Dictionary<Object, Object>();
            GameObject root;
            s_Suspend++;
            try
            {
                root = CopyTree(srcGo, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component) Serialization.CopyFields(pair.Key, pair.Value, map);
                root.name = srcGo.name + "(Clone)";
                root.transform.localPosition = srcGo.transform.position;
                root.transform.localRotation = srcGo.transform.rotation;
            }
            finally { s_Suspend--; }
            if (s_Suspend == 0) Refresh(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                GameObject.s_NewOwner = go;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                GameObject.s_NewOwner = null;
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                OnComponentAdded(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.m_Children)
            {
                var cgo = CopyTree(child.gameObject, map);
                cgo.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cgo.transform);
            }
            return go;
        }
    }

    /// <summary>Which fields Unity would serialize, copying them for Instantiate.</summary>
    internal static class Serialization
    {
        static readonly object Skip = new object();
        internal static readonly Assembly Engine = typeof(Object).Assembly;

        internal static IEnumerable<FieldInfo> Fields(Type type, Type stop)
        {
            for (var t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && (f.DeclaringType.Assembly == Engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var f in Fields(src.GetType(), typeof(Object)))
            {
                var v = Copy(f.GetValue(src), map, depth);
                if (v != Skip) f.SetValue(dst, v);
            }
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            var o = v as Object;
            if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is UnityEventBase)
            {
                // A listener on the copied objects is a persistent one, which the copy calls on its own objects; the others stay behind.
                var e = (UnityEventBase)Activator.CreateInstance(t, true);
                foreach (var d in ((UnityEventBase)v).m_Calls)
                {
                    Object target;
                    if (d.Target is Object && map.TryGetValue((Object)d.Target, out target)) e.m_Calls.Add(Delegate.CreateDelegate(d.GetType(), target, d.Method));
                }
                return e;
            }
            if (depth > 8) return Skip;
            if (t.IsArray)
            {
                var a = (Array)v;
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { var e = Copy(a.GetValue(i), map, depth + 1); r.SetValue(e == Skip ? null : e, i); }
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)v) { var e = Copy(item, map, depth + 1); r.Add(e == Skip ? null : e); }
                return r;
            }
            if (IsPlainSerializable(t))
            {
                var r = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, r, map, depth + 1);
                return r;
            }
            return Skip;
        }

        internal static bool IsPlainSerializable(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
                && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }
    }

    /// <summary>
    /// What a scene file would have held: each null serialized reference of a built component gets a blank placeholder.
    /// </summary>
    internal static class Placeholders
    {
        const int MaxDepth = 6;

        internal static void Fill(List<GameObject> scope)
        {
            var queue = new Queue<KeyValuePair<Component, int>>();
            foreach (var go in scope.ToArray())
                foreach (var c in go.m_Components) queue.Enqueue(new KeyValuePair<Component, int>(c, 0));
            while (queue.Count > 0)
            {
                var item = queue.Dequeue();
                if (item.Key.GetType().Assembly != Serialization.Engine)
                    FillFields(item.Key, item.Key.gameObject, scope, queue, item.Value);
            }
        }

        static void FillFields(object target, GameObject owner, List<GameObject> scope, Queue<KeyValuePair<Component, int>> queue, int depth)
        {
            foreach (var f in Serialization.Fields(target.GetType(), typeof(Object)))
            {
                if (f.DeclaringType.Assembly == Serialization.Engine || f.GetValue(target) != null
                    || Host.EmptyFields.Contains(f.DeclaringType.Name + "." + f.Name)) continue;
                var v = Make(f.FieldType, f.Name, owner, scope, queue, depth);
                if (v != null) f.SetValue(target, v);
            }
        }

        static object Make(Type ft, string name, GameObject owner, List<GameObject> scope, Queue<KeyValuePair<Component, int>> queue, int depth)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            if (ft == typeof(GameObject)) return depth < MaxDepth ? NewChild(name, owner) : null;
            if (typeof(Transform).IsAssignableFrom(ft)) return depth < MaxDepth ? NewChild(name, owner).transform : null;
            if (typeof(Component).IsAssignableFrom(ft))
            {
                if (ft.Assembly != Serialization.Engine)
                    foreach (var go in scope.ToArray())
                    {
                        var existing = go.GetComponent(ft);
                        if (existing != null) return existing;
                    }
                var concrete = Concrete(ft);
                if (concrete == null || depth >= MaxDepth || IsBase(ft)) return null;
                var child = NewChild(name, owner);
                var comp = child.AddComponent(concrete);
                // A control made in the editor comes with its graphic (an input field also with its placeholder text).
                if (comp is UI.Selectable && child.GetComponent<UI.Graphic>() == null) child.AddComponent<UI.Image>();
                if (comp is UI.InputField) ((UI.InputField)comp).placeholder = NewChild("Placeholder", child).AddComponent<UI.Text>();
                foreach (var c in child.m_Components) queue.Enqueue(new KeyValuePair<Component, int>(c, depth + 1));
                return comp;
            }
            if (typeof(Object).IsAssignableFrom(ft)) return Art(ft, name);
            if (Serialization.IsPlainSerializable(ft) && depth < MaxDepth && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                var inst = Activator.CreateInstance(ft, true);
                FillFields(inst, owner, scope, queue, depth + 1);
                return inst;
            }
            return null;
        }

        /// <summary>Blank art (sprite, texture, clip, material, font) of that type, named.</summary>
        internal static Object Art(Type ft, string name)
        {
            if (ft.IsAbstract) return null;
            var art = (Object)Activator.CreateInstance(ft, true);
            art.name = name;
            return art;
        }

        /// <summary>A field typed as a base of other game components is set at run time: no blank base object for it.</summary>
        static readonly Dictionary<Type, bool> s_IsBase = new Dictionary<Type, bool>();
        static bool IsBase(Type t)
        {
            bool b;
            if (!s_IsBase.TryGetValue(t, out b))
                s_IsBase[t] = b = t.Assembly != Serialization.Engine && t.Assembly.GetTypes().Any(x => x.IsSubclassOf(t));
            return b;
        }

        static Type Concrete(Type t)
        {
            if (!t.IsAbstract) return t;
            if (t == typeof(UI.Graphic) || t == typeof(UI.MaskableGraphic)) return typeof(UI.Image);
            if (t == typeof(UI.Selectable)) return typeof(UI.Button);
            return null;
        }

        static GameObject NewChild(string name, GameObject owner)
        {
            var go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go;
        }
    }

    // ---------------- yield instructions ----------------

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_Method;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_Frame;
        internal double m_Until;
        internal bool m_InEndOfFrame, m_Done;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Seconds;
        double m_Until = -1;
        public WaitForSecondsRealtime(float time) { m_Seconds = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0) m_Until = Time.s_Realtime + m_Seconds;
                return Time.s_Realtime + 1e-5 < m_Until;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting { get { return !m_Predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Only isDone exists, and the stub itself sets it. Unity's AsyncOperation also offers
        /// progress, priority, allowSceneActivation and a completed event.
        /// </summary>
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        /// <summary>
        /// Elapsed time is kept only in s_Time and s_Realtime. This Time class has no time,
        /// unscaledTime or fixedDeltaTime properties, which Unity's Time provides.
        /// </summary>
        internal static double s_Time, s_Realtime;
        static float s_TimeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return (float)s_Realtime; } }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = Math.Max(0f, value); } }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            // The step is always Host.FrameStep, so deltaTime is always FrameStep times timeScale.
            // Unity instead measures each frame's real duration. With the default 1/30 and
            // timeScale 2, every frame adds about 0.0667 to s_Time.
            deltaTime = step * s_TimeScale;
            s_Time += deltaTime;
            // Real time advances only by the same fixed step, not by the wall clock as Unity's
            // realtimeSinceStartup does. WaitForSecondsRealtime therefore counts frames: with
            // FrameStep 1/30, a 1-second wait ends after about 30 frames, however long those
            // frames actually take.
            s_Realtime += step;
        }

        internal static void Reset()
        {
            s_Time = s_Realtime = 0; s_TimeScale = 1f; deltaTime = unscaledDeltaTime = 0; frameCount = 0;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>Loads go through Host.RegisterScene builds, at the start of the next frame as in Unity.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Host.QueueLoad(sceneName, mode); }
        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(string sceneName) { return Host.UnloadScene(sceneName, true); }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            // The operation is handed back already done. In Unity, an unload operation finishes
            // over later frames, with isDone false until then. Here the scene's root objects are
            // only queued for destruction with a zero delay, so they are removed when this frame's
            // destroy queue runs.
            return Host.UnloadScene(sceneName, false) ? new AsyncOperation { isDone = true } : null;
        }
    }
}
