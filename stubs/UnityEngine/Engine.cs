// Stands in for the Unity engine's player loop: it holds the scene, runs frames (Start, Update,
// Invoke, coroutines, destroys, scene loads), clones objects and loads assets. The player program
// drives it; the game's scripts reach it only through Unity's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> dueLoads = new List<Action>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), Action<object>> lifecycle = new Dictionary<(Type, string), Action<object>>();
        static string pendingScene;
        internal static double time;

        /// <summary>The name of the scene that was built last.</summary>
        public static string SceneName { get; private set; }

        /// <summary>Clears the scene, the assets, the clock and the input; registered scenes stay.</summary>
        public static void Reset()
        {
            objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); coroutines.Clear(); dueLoads.Clear(); assets.Clear();
            pendingScene = null; SceneName = null; time = 0; Input.Clear();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Builds the named scene at once, as the first scene of a run.</summary>
        public static void Boot(string scene)
        {
            SceneName = scene;
            scenes[scene]();
        }

        /// <summary>Takes an object and its children out of the scene: never found, started or updated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>The scene's objects in creation order.</summary>
        public static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && !g.prefab);

        public static void PressKey(KeyCode key) => Input.keys.Add(key);

        public static void Click(Vector3 position)
        {
            Input.mousePosition = position;
            Input.mouseDown = true;
        }

        /// <summary>One frame: loads due, Start, Update, Invoke, coroutines, destroys, then a scene load.</summary>
        public static void Frame()
        {
            var loads = dueLoads.ToList();
            dueLoads.Clear();
            foreach (Action load in loads) Guard(load);

            foreach (MonoBehaviour m in Behaviours().Where(m => !m.started).ToList())
            {
                if (!Live(m)) continue;
                m.started = true;
                Guard(() =>
                {
                    MethodInfo start = Method(m.GetType(), "Start");
                    if (start == null) return;
                    if (start.Invoke(m, null) is IEnumerator routine) StartCoroutine(m, routine);
                });
            }
            // Only Start and Update are called here; FixedUpdate and LateUpdate are never run,
            // unlike Unity, which calls both in its player loop.
            foreach (MonoBehaviour m in Behaviours().Where(m => m.started).ToList())
                if (Live(m)) Guard(() => Call(m, "Update"));

            foreach (var inv in invokes.Where(i => i.due <= time + 1e-6).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner) Guard(() => Call(inv.owner, inv.method));
            }
            foreach (Coroutine c in coroutines.Where(c => c.resumeAt <= time + 1e-6).ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else Guard(() => Step(c));
            }

            Input.Clear();
            foreach (Object o in pendingDestroy.ToList()) Remove(o);
            pendingDestroy.Clear();
            time += Time.deltaTime;

            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept && !g.prefab).ToList()) Remove(g);
                Boot(next);
            }
        }

        /// <summary>Runs frames for that much game time, at least one.</summary>
        public static void RunFor(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.deltaTime - 1e-4));
            for (int i = 0; i < frames; i++) Frame();
        }

        internal static void LoadScene(string name) => pendingScene = name;

        internal static void Register(GameObject go) => objects.Add(go);

        static IEnumerable<MonoBehaviour> Behaviours() =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());

        static bool Live(MonoBehaviour m) => m && m.enabled && !m.gameObject.prefab && m.gameObject.activeInHierarchy;

        static MethodInfo Method(Type t, string name) =>
            t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

        static void Call(MonoBehaviour m, string name)
        {
            var key = (m.GetType(), name);
            if (!lifecycle.TryGetValue(key, out Action<object> call))
            {
                MethodInfo mi = Method(m.GetType(), name);
                call = mi == null ? null : o => mi.Invoke(o, null);
                lifecycle[key] = call;
            }
            call?.Invoke(m);
        }

        /// <summary>An exception in a callback is printed as Unity's console prints it; the frame goes on.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                var frames = e.StackTrace?.Split('\n').Where(l => !l.TrimStart().StartsWith("at System.")) ?? Enumerable.Empty<string>();
                Console.WriteLine($"{e.GetType().Name}: {e.Message}\n{string.Join("\n", frames)}");
            }
        }

        internal static Component Attach(GameObject go, Type type, bool serialized)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            if (serialized) Serializer.Defaults(c);
            return c;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
            }
            catch { coroutines.Remove(c); throw; }
            // Anything yielded other than WaitForSeconds resumes one frame later, including a
            // nested coroutine or IEnumerator, which Unity waits on until it finishes.
            c.resumeAt = time + (c.routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null)) pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Removing calls no OnDisable or OnDestroy on the scripts, unlike Unity's Destroy, which
        /// calls both on the scripts of an active object.
        /// </summary>
        static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static void KeepOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            if (go != null) go.kept = true;
        }

        /// <summary>Completes on the next frame with the registered asset, or a blank one named after the key.</summary>
        internal static void Load<T>(string key, Action<T> done) where T : Object
        {
            dueLoads.Add(() =>
            {
                if (!assets.TryGetValue(key, out Object asset) || !(asset is T))
                {
                    asset = typeof(T) == typeof(GameObject)
                        ? Prefab(new GameObject(key, typeof(RectTransform)))
                        : (Object)Activator.CreateInstance(typeof(T), true);
                    asset.name = key;
                    assets[key] = asset;
                }
                done((T)asset);
            });
        }

        /// <summary>Clones the hierarchy: fresh components with their serialized fields copied and
        /// references inside the hierarchy pointed at the clones.</summary>
        internal static T Clone<T>(T original, Transform parent, (Vector3 position, Quaternion rotation)? place) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) Serializer.Copy(from, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, place != null);
            if (place != null)
            {
                copy.transform.position = place.Value.position;
                copy.transform.rotation = place.Value.rotation;
            }
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition;
            ct.localScale = st.localScale;
            ct.rotation = st.rotation;
            if (st is RectTransform sr) ((RectTransform)ct).sizeDelta = sr.sizeDelta;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = Attach(copy, c.GetType(), false);
            foreach (Transform child in st.children)
                CloneTree(child.gameObject, map).transform.SetParent(ct, false);
            return copy;
        }
    }

    /// <summary>What Unity's serializer does to a component's fields.</summary>
    static class Serializer
    {
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
                        yield return f;
        }

        static bool Simple(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color);

        static Type Element(Type t) => t.IsArray ? t.GetElementType()
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        /// <summary>A null list of serializable elements starts empty and a null string as "".</summary>
        internal static void Defaults(Component c)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type e = Element(f.FieldType);
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (e != null && Simple(e))
                    f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(e, 0) : Activator.CreateInstance(f.FieldType));
            }
        }

        internal static void Copy(Component from, Component to, Dictionary<Object, Object> map)
        {
            object Remap(object v) => v is Object o && map.TryGetValue(o, out Object m) ? m : v;
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                object v = f.GetValue(from);
                Type e = Element(f.FieldType);
                // Only simple types, UnityEvents, and arrays or lists of simple types are copied;
                // a field holding a serializable class or another struct such as Rect keeps the
                // clone's own initial value, unlike Unity's Instantiate, which copies those as
                // well.
                if (Simple(f.FieldType)) f.SetValue(to, Remap(v));
                else if (v is Events.UnityEvent ev) f.SetValue(to, ev.Clone(Remap));
                else if (e != null && Simple(e) && v != null)
                {
                    var items = ((IEnumerable)v).Cast<object>().Select(Remap).ToList();
                    if (f.FieldType.IsArray)
                    {
                        Array a = Array.CreateInstance(e, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        f.SetValue(to, a);
                    }
                    else
                    {
                        var list = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in items) list.Add(item);
                        f.SetValue(to, list);
                    }
                }
            }
        }
    }
}
