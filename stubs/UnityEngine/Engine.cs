// Stand-in for Unity's player loop, scenes, Resources and coroutines. Not the real engine:
// one fixed step a frame, in game time; the host calls Engine.Step and registers what scenes and prefabs hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<BoxCollider2D> colliders = new List<BoxCollider2D>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fieldsOf = new Dictionary<Type, FieldInfo[]>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static AsyncOperation pendingLoad;

        /// <summary>What the host builds for a scene index when it is loaded.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool QuitRequested { get; internal set; }

        public static int ActiveScene { get; internal set; }

        /// <summary>Every object in the running scene, for the host's look-ups.</summary>
        public static IEnumerable<GameObject> Objects => objects.ToArray();

        /// <summary>A prefab that Resources.Load gives for this path: kept out of the scene, never updated.</summary>
        public static GameObject RegisterPrefab(string path, GameObject prefab)
        {
            MarkAsset(prefab);
            assets[path] = prefab;
            return prefab;
        }

        static void MarkAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) MarkAsset(child.gameObject);
        }

        /// <summary>Forgets every object and asset: a fresh engine (the host starts with one).</summary>
        public static void Reset()
        {
            objects.Clear();
            scripts.Clear();
            colliders.Clear();
            doomed.Clear();
            assets.Clear();
            Scenes.Clear();
            pendingLoad = null;
            QuitRequested = false;
            ActiveScene = 0;
            Time.Reset();
        }

        public static void Step()
        {
            Time.Advance();
            var live = new List<Behaviour>();
            foreach (MonoBehaviour b in scripts.ToArray())
                if (b.awoken && b.gameObject.activeInHierarchy) live.Add(b);
            foreach (Behaviour b in live)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // Each step runs FixedUpdate exactly once while timeScale is above zero, and never
            // while it is zero. Unity runs it zero, one or several times a frame, as the fixed
            // timestep and the frame's length decide.
            if (Time.timeScale > 0f)
                foreach (Behaviour b in live)
                    if (b.started && Runs(b)) Call(b, "FixedUpdate");
            foreach (Behaviour b in live)
                if (b.started && Runs(b)) Call(b, "Update");
            foreach (Behaviour b in live)
                if (b is MonoBehaviour m && !m.destroyed && m.gameObject.activeInHierarchy)
                    foreach (Coroutine c in m.coroutines.ToArray())
                        if (!c.done && c.frame != Time.frameCount) c.Advance();
            foreach (Behaviour b in live)
                if (b.started && Runs(b)) Call(b, "LateUpdate");
            foreach (var d in doomed.ToArray())
                if (d.at <= Time.time)
                {
                    doomed.Remove(d);
                    DestroyNow(d.target);
                }
            // A load requested anywhere in this step, even from this frame's Update, is finished
            // at the end of the same step. Unity's asynchronous loads never finish within the
            // frame that asked for them.
            if (pendingLoad != null)
            {
                AsyncOperation op = pendingLoad;
                pendingLoad = null;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
                ActiveScene = op.sceneIndex;
                // Unity writes nothing to standard output on a scene load. This line goes to the
                // same console that the host writes the game's replies to.
                Console.WriteLine("scene " + op.sceneIndex + " loaded");
                if (Scenes.TryGetValue(op.sceneIndex, out Action build)) build();
                op.isDone = true;
            }
        }

        static bool Runs(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Call(Component c, string method)
        {
            MethodInfo m = Method(c.GetType(), method);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            MethodInfo m = null;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        // Awake and OnEnable for the object and each active child, as they stood when it was activated
        // (a script that moves a child out of the tree in its Awake does not keep it from waking).
        internal static void Activate(GameObject go)
        {
            var tree = new List<GameObject>();
            Collect(go, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray())
                    if (g.activeInHierarchy) Wake(c);
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children)
                if (child.gameObject.activeSelf) Collect(child.gameObject, tree);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b && b.awoken)
                {
                    if (b.enabled) Call(b, "OnDisable");
                    if (b is MonoBehaviour m) m.StopAllCoroutines();
                }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            doomed.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) Gone(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enabled && b.awoken && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                Gone(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour m) scripts.Add(m);
            else if (c is BoxCollider2D box) colliders.Add(box);
        }

        static void Gone(Component c)
        {
            if (c is MonoBehaviour mb) scripts.Remove(mb);
            else if (c is BoxCollider2D box) colliders.Remove(box);
            if (c is MonoBehaviour m) m.StopAllCoroutines();
            if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
            c.destroyed = true;
        }

        /// <summary>Instantiate: a deep copy of the object, its children and its components' fields,
        /// references inside the copied tree pointing at the copies.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (copy.activeInHierarchy) Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var clone = (Component)c.ShallowCopy();
                clone.gameObject = copy;
                if (clone is Behaviour b) b.awoken = b.started = false;
                if (clone is MonoBehaviour m) m.coroutines = new List<Coroutine>();
                clone.Cloned();
                copy.components.Add(clone);
                Added(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            // Every instance field is passed through Copy, private and [NonSerialized] ones
            // included. Unity's Instantiate carries over only serialized fields and leaves the
            // others at the values their initializers give.
            foreach (FieldInfo f in Fields(c.GetType()))
                if (!f.IsInitOnly) f.SetValue(c, Copy(f.GetValue(c), map, 0));
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // Arrays, lists and serializable class values are copied (as Unity's serializer does); references into
        // the copied tree point at the copies; other objects stay shared.
        static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // Values nested deeper than 7 levels are shared rather than copied. Unity's serializer
            // stops at a depth of 10.
            if (value == null || depth > 7) return value;
            Type type = value.GetType();
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                if (!type.GetElementType().IsPrimitive)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(copy.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object e in list) copy.Add(Copy(e, map, depth + 1));
                return copy;
            }
            if (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly && !(value is Delegate))
            {
                object copy = memberwiseClone.Invoke(value, null);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly) f.SetValue(copy, Copy(f.GetValue(copy), map, depth + 1));
                return copy;
            }
            // Framework types other than arrays and List<T>, such as a Dictionary, end here and
            // stay shared between the original and the copy. Unity does not serialize them, so its
            // copy gets the field's initial value instead.
            return value;
        }

        // Unity's serializer gives a component's serialized fields their values: no null string, array, list
        // or serializable class.
        internal static void Serialized(object target, int depth)
        {
            // The depth limit here is 7 levels, where Unity's serializer allows 10.
            if (depth > 7) return;
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(Object).Assembly && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        object value = Activator.CreateInstance(ft);
                        Serialized(value, depth + 1);
                        f.SetValue(target, value);
                    }
                }
        }

        static FieldInfo[] Fields(Type type)
        {
            if (fieldsOf.TryGetValue(type, out FieldInfo[] found)) return found;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldsOf[type] = list.ToArray();
        }

        internal static T Asset<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object))
            {
                if (assets.TryGetValue(path, out Object prefab)) return prefab as T;
                key = "GameObject:" + path;
            }
            if (assets.TryGetValue(key, out Object blank)) return (T)blank;
            // Missing art and missing prefabs: a blank one named after its path.
            Object made;
            // Unity's Resources.Load gives null for a path with no asset. Here a blank one is made
            // and cached under its type and path, so every later load of that path gives the same
            // object.
            if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object))
            {
                var go = new GameObject(path);
                MarkAsset(go);
                made = go;
            }
            else
            {
                made = (Object)Activator.CreateInstance(typeof(T), true);
                made.name = path;
            }
            assets[key] = made;
            return (T)made;
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Engine.Asset<T>(path);

        // Without a type, the game's folders tell what a missing asset was: MATS/ holds its materials.
        public static Object Load(string path) => path.StartsWith("MATS/") ? Engine.Asset<Material>(path) : Engine.Asset<Object>(path);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly List<IEnumerator> stack = new List<IEnumerator>();
        readonly MonoBehaviour owner;
        internal bool done;
        internal int frame;
        object waiting;
        float until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Add(routine);
        }

        bool Waiting()
        {
            switch (waiting)
            {
                case WaitForSeconds w: return Time.time < until;
                case WaitForSecondsRealtime w: return Time.unscaledTime < until;
                case Coroutine c: return !c.done;
                case AsyncOperation a: return !a.isDone;
                default: return false;
            }
        }

        internal void Advance()
        {
            frame = Time.frameCount;
            if (waiting != null && Waiting()) return;
            waiting = null;
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack[stack.Count - 1];
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    stack.Clear();
                }
                if (!more)
                {
                    stack.Remove(top);
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Add(nested);
                    continue;
                }
                waiting = y ?? new object();
                if (y is WaitForSeconds s) until = Time.time + s.seconds;
                else if (y is WaitForSecondsRealtime r) until = Time.unscaledTime + r.seconds;
                if (y is Coroutine || y is AsyncOperation)
                {
                    if (!Waiting()) waiting = new object();
                }
                return;
            }
            done = true;
            owner.coroutines.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;

        public bool isDone { get; internal set; }

        public float progress => isDone ? 1f : 0f;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            // Done on the next frame: the scene's objects go, and what the host registered for the index is built.
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            Engine.pendingLoad = op;
            return op;
        }

    }
}
