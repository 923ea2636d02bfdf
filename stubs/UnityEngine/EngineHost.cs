// Stand-in for the game engine's runtime: what the engine does for the scripts (scene load with
// serialized defaults, Awake / OnEnable / Start / OnDisable, fixed steps of 0.02 s with FixedUpdate,
// Update, coroutines and LateUpdate, Instantiate and Destroy, trigger contacts, quit), plus the small
// surface a host program uses to drive it. No rendering and no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float StepSeconds = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<Component, State> states = new Dictionary<Component, State>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Action> later = new List<Action>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool loading;

        internal static float time;
        internal static Vector3 tilt;

        class State { public bool awake, live, started; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public bool stopped; }

        /// <summary>
        /// Starts building a new scene, as a fresh start of the game: the old scene is gone, the
        /// scripts' static fields are cleared and PlayerPrefs are read again from their file.
        /// Objects made from now on wait for LoadScene before any of their lifecycle runs.
        /// </summary>
        public static void NewScene()
        {
            objects.Clear();
            states.Clear();
            routines.Clear();
            later.Clear();
            keysDown.Clear();
            time = 0f;
            tilt = new Vector3();
            loading = true;
            ClearStatics();
            PlayerPrefs.Reload();
            UnityEngine.Purchasing.Store.MarkPaid(false);
            GoogleMobileAds.Api.InterstitialAd.LoadsFail = false;
            GooglePlayGames.PlayGamesPlatform.Refuse = false;
        }

        /// <summary>Ends the scene's build: Awake, then OnEnable, for every active component.</summary>
        public static void LoadScene()
        {
            loading = false;
            List<GameObject> scene = objects.Where(o => !o.asset).ToList();
            foreach (GameObject go in scene)
                foreach (Component c in go.components.ToList())
                    if (go.activeInHierarchy) Wake(c);
            foreach (GameObject go in scene) Refresh(go);
        }

        /// <summary>Runs one fixed step of the loop.</summary>
        public static void Step()
        {
            time += StepSeconds;
            List<Action> due = later;
            later = new List<Action>();
            foreach (Action action in due) action();
            foreach (KeyValuePair<Component, State> entry in states.ToList())
            {
                if (entry.Value.live && !entry.Value.started && !entry.Key.destroyed)
                {
                    entry.Value.started = true;
                    Call(entry.Key, "Start");
                }
            }
            // Exactly one FixedUpdate runs before each Update here; the engine runs FixedUpdate on
            // its own clock, so one frame may have none or several.
            Phase("FixedUpdate");
            Phase("Update");
            foreach (Routine routine in routines.ToList())
                if (!routine.stopped && time >= routine.resumeAt - 0.0001f) Advance(routine);
            Phase("LateUpdate");
            keysDown.Clear();
        }

        /// <summary>Runs the loop for that many seconds of step time.</summary>
        public static void Run(float seconds)
        {
            int steps = (int)Math.Round(seconds / StepSeconds);
            for (int i = 0; i < steps; i++) Step();
        }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static void Tilt(float sideways) { tilt = new Vector3(sideways, 0f, 0f); }

        /// <summary>OBJECT enters TRIGGER: the trigger's components get OnTriggerEnter with OBJECT's Collider.</summary>
        public static void Cross(GameObject other, GameObject trigger)
        {
            Collider collider = other.GetComponent<Collider>();
            // Only the trigger's scripts are told, and no Rigidbody is needed; the engine needs a
            // Rigidbody on one of the two objects and also sends OnTriggerEnter to the entering
            // object's scripts, with the trigger's collider.
            foreach (Component c in trigger.components.ToList())
                if (trigger.activeInHierarchy && !c.destroyed) Call(c, "OnTriggerEnter", collider);
        }

        /// <summary>The engine's quit: OnApplicationQuit on every awake script, then PlayerPrefs saved.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit runs here; on quit the engine then also calls OnDisable and
            // OnDestroy on its scripts.
            foreach (KeyValuePair<Component, State> entry in states.ToList())
                if (entry.Value.awake && !entry.Key.destroyed) Call(entry.Key, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>The scene object with that name, or failing that with that tag, active or not.</summary>
        public static GameObject Find(string nameOrTag)
        {
            // The engine's GameObject.Find and FindWithTag return only active objects, while this
            // search also returns inactive ones.
            return objects.FirstOrDefault(o => !o.asset && !o.destroyed && o.name == nameOrTag)
                ?? objects.FirstOrDefault(o => !o.asset && !o.destroyed && o.tag == nameOrTag);
        }

        /// <summary>The scene's root objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(o => !o.asset && !o.destroyed && o.transform.parent == null).ToList();
        }

        internal static void Later(Action action) { later.Add(action); }
        internal static bool KeyDown(KeyCode key) { return keysDown.Contains(key); }

        internal static void MarkAsset(GameObject go)
        {
            go.asset = true;
            foreach (Transform child in go.transform.children) MarkAsset(child.gameObject);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.owner = go;
            go.components.Add(component);
            FillDefaults(component, component.GetType(), 0);
            Refresh(go);
            return component;
        }

        /// <summary>
        /// Brings each component of the object and its children in line with its state: Awake the
        /// first time its object is active, OnEnable / OnDisable as it goes live or stops.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            if (loading || go.asset || go.destroyed) return;
            foreach (Component c in go.components.ToList())
            {
                if (c.destroyed) continue;
                bool inHierarchy = go.activeInHierarchy;
                if (inHierarchy) Wake(c);
                State state = StateOf(c);
                bool live = inHierarchy && (!(c is Behaviour) || ((Behaviour)c).isEnabled);
                if (live && !state.live)
                {
                    state.live = true;
                    Call(c, "OnEnable");
                }
                else if (!live && state.live)
                {
                    state.live = false;
                    Call(c, "OnDisable");
                    if (!inHierarchy) StopCoroutines(c as MonoBehaviour);
                }
            }
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        static void Wake(Component c)
        {
            State state = StateOf(c);
            if (state.awake) return;
            state.awake = true;
            Call(c, "Awake");
        }

        static State StateOf(Component c)
        {
            State state;
            if (!states.TryGetValue(c, out state)) states[c] = state = new State();
            return state;
        }

        static void Phase(string method)
        {
            foreach (KeyValuePair<Component, State> entry in states.ToList())
                if (entry.Value.live && entry.Value.started && !entry.Key.destroyed) Call(entry.Key, method);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Call(Component c, string method, params object[] args)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo info;
            if (!methods.TryGetValue((c.GetType(), method), out info))
            {
                Type[] parameters = method == "OnTriggerEnter" ? new[] { typeof(Collider) } : Type.EmptyTypes;
                for (Type t = c.GetType(); info == null && t != null; t = t.BaseType)
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
                methods[(c.GetType(), method)] = info;
            }
            if (info == null) return;
            // An exception from a script leaves the whole step here, so the scripts after it are
            // skipped; the engine logs such an exception and goes on with the remaining scripts
            // and frames.
            try { info.Invoke(c, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine routine in routines.Where(r => r.owner == owner).ToList())
            {
                routine.stopped = true;
                routines.Remove(routine);
            }
        }

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            // Anything yielded other than WaitForSeconds waits one step, including a nested
            // coroutine; the engine waits for a yielded coroutine to finish.
            var wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = time + (wait != null ? wait.seconds : 0.001f);
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyObject(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                var source = pair.Key as Component;
                if (source == null || source is Transform) continue;
                foreach (FieldInfo field in SerializedFields(source.GetType()))
                    field.SetValue(pair.Value, CopyValue(field.GetValue(source), map));
                var behaviour = source as Behaviour;
                if (behaviour != null) ((Behaviour)pair.Value).isEnabled = behaviour.isEnabled;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Refresh(copy);
            return copy;
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var component = (Component)Activator.CreateInstance(c.GetType());
                component.owner = copy;
                copy.components.Add(component);
                map[c] = component;
            }
            foreach (Transform child in source.transform.children) CopyObject(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>A copy as the engine's serialization makes it: references inside the copied object point into the copy.</summary>
        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            var obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            var array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            var list = value as IList;
            if (list != null)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (!IsSerializableClass(value.GetType())) return value;
            object result = Activator.CreateInstance(value.GetType(), true);
            foreach (FieldInfo field in SerializedFields(value.GetType()))
                field.SetValue(result, CopyValue(field.GetValue(value), map));
            return result;
        }

        internal static void Destroy(Object obj)
        {
            // The object or component goes at once here, and OnDestroy is never called; the engine
            // destroys at the end of the frame and calls OnDestroy.
            if (!obj) return;
            var go = obj as GameObject;
            if (go != null)
            {
                go.SetActive(false);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                MarkDestroyed(go);
                return;
            }
            var component = (Component)obj;
            State state;
            if (states.TryGetValue(component, out state) && state.live) Call(component, "OnDisable");
            StopCoroutines(component as MonoBehaviour);
            component.owner.components.Remove(component);
            component.destroyed = true;
            states.Remove(component);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                StopCoroutines(c as MonoBehaviour);
                states.Remove(c);
            }
            foreach (Transform child in go.transform.children.ToList()) MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Serialized fields (public, or marked SerializeField, not static) of the engine's
        /// serializable kinds that nothing set get what the engine's serialization gives them: a new
        /// instance, an empty array or list, an empty string.
        /// </summary>
        static void FillDefaults(object target, Type type, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo field in SerializedFields(type))
            {
                Type t = field.FieldType;
                object value = field.GetValue(target);
                if (value == null)
                {
                    if (t == typeof(string)) value = "";
                    else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                    else if (IsSerializableClass(t) && !t.IsAbstract) value = Activator.CreateInstance(t, true);
                    field.SetValue(target, value);
                }
                if (value != null && IsSerializableClass(t))
                    FillDefaults(value, t, depth + 1);
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute)))
                        yield return field;
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && !typeof(IList).IsAssignableFrom(t);
        }

        /// <summary>A fresh start of the game clears what the scripts keep in static fields.</summary>
        static void ClearStatics()
        {
            // Only the static fields of MonoBehaviour types outside this assembly are reset, and
            // they get zero or null rather than their initializers; a real new start of the
            // program would rerun those initializers and also reset every other class's statics,
            // readonly ones included.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || assembly == typeof(EngineHost).Assembly) continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException) { continue; }
                foreach (Type type in types.Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.ContainsGenericParameters))
                    for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (FieldInfo field in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!field.IsLiteral && !field.IsInitOnly)
                                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
    }
}
