// Stand-in for the Unity engine: the player loop (Awake, Start, Update, OnGUI), Instantiate, Destroy and scene loading.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static int loading;
        internal static bool buildingPrefab;
        internal static string pendingScene;

        /// <summary>The scenes the host can load, by name.</summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Frame time in seconds before Time.timeScale.</summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>Errors thrown by the scripts; like the engine, the frame goes on after one.</summary>
        public static List<Exception> Errors = new List<Exception>();

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>Builds an object that stays outside every scene, as a prefab asset does.</summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            buildingPrefab = true;
            try { return build(); } finally { buildingPrefab = false; }
        }

        /// <summary>Throws away the current scene and builds the named one; its objects wake after all are built.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject o in objects) Kill(o);
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            Application.loadedLevelName = name;
            loading++;
            try { Scenes[name](); } finally { loading--; }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.destroyed && b.gameObject.activeInHierarchy) Awake(b);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void AwakeTree(GameObject o)
        {
            foreach (Component c in o.components.ToArray())
                if (c is MonoBehaviour && o.activeInHierarchy) Awake((MonoBehaviour)c);
            foreach (Transform child in o.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) AwakeTree(child.gameObject);
        }

        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m;
            if (!methods.TryGetValue((b.GetType(), method), out m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(b.GetType(), method)] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogError(b.GetType().Name + "." + method + ": " + e.InnerException);
            }
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>One frame: Start where due, Update, OnGUI, then the frame's destroys and scene load.</summary>
        public static void Frame()
        {
            // deltaTime is the fixed FrameTime times timeScale, not the measured time since the
            // last frame as in Unity; this loop calls only Start, Update and OnGUI, never
            // LateUpdate, FixedUpdate, OnEnable, OnDestroy or coroutines as Unity does.
            Time.deltaTime = FrameTime * Time.timeScale;
            Input.BeginFrame();
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in list)
                if (Runs(b) && b.started) Call(b, "Update");
            GUI.BeginFrame();
            // OnGUI runs once a frame here; Unity calls it several times a frame, once for each
            // GUI event such as layout, repaint and input.
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && b.started) Call(b, "OnGUI");
            GUI.EndFrame();
            foreach (Object o in destroyQueue.ToArray()) Kill(o);
            destroyQueue.Clear();
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            Time.time += Time.deltaTime;
            Time.frameCount++;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            GameObject g = o as GameObject;
            if ((object)g != null)
            {
                foreach (Component c in g.components) c.destroyed = true;
                foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
                if (g.transform.parent != null) g.transform.SetParentDirect(null);
            }
            else
            {
                ((Component)o).gameObject.components.Remove((Component)o);
            }
        }

        /// <summary>
        /// Copies the whole hierarchy; references inside it point at the copies. Scripts keep their
        /// public fields, as the engine's serialisation does; built-in components keep all state.
        /// </summary>
        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<(Component, Component)> copies = new List<(Component, Component)>();
            bool prefab = buildingPrefab;
            buildingPrefab = false;
            loading++;
            GameObject copy;
            try { copy = CloneTree(source, null, map, copies); } finally { loading--; buildingPrefab = prefab; }
            foreach ((Component c, Component s) in copies) CopyFields(c, s, map);
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            if (loading == 0 && copy.activeInHierarchy) AwakeTree(copy);
            return original is GameObject ? (Object)copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> copies)
        {
            // The copy keeps the source's name, where Unity appends "(Clone)" to the root copy.
            GameObject copy = new GameObject(source.name);
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.SetParentDirect(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(n);
                map[c] = n;
                copies.Add((n, c));
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map, copies);
            return copy;
        }

        /// <summary>
        /// Only arrays are copied with remapped elements; a List or any other object stays shared
        /// with the source, where Unity's serialisation gives the copy its own lists.
        /// </summary>
        static object Map(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if ((object)o != null && map.TryGetValue(o, out mapped)) return mapped;
            Array a = value as Array;
            if (a != null)
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Map(n.GetValue(i), map), i);
                return n;
            }
            return value;
        }

        static void CopyFields(Component copy, Component source, Dictionary<Object, Object> map)
        {
            if (!(copy is MonoBehaviour))
            {
                copy.CopyFrom(source);
                return;
            }
            ((Behaviour)copy).enabled = ((Behaviour)source).enabled;
            // Every public instance field is copied whatever its type; Unity copies only
            // serialisable fields, private ones marked SerializeField included, and not the
            // others.
            for (Type t = copy.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, Map(f.GetValue(source), map));
        }
    }
}
