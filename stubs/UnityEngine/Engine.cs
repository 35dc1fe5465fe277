// Stand-in for the Unity engine's player loop: the scene's objects, the lifecycle messages sent
// by reflection (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy,
// OnApplicationPause/Focus/Quit), the fixed step and end-of-frame destruction. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> allObjects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool suspendActivation, buildingAsset;

        /// Exceptions the game's scripts threw; like Unity, the loop logs them and goes on.
        public static readonly List<Exception> exceptions = new List<Exception>();
        /// Set by Application.Quit, LoadLevel and LoadScene for the host to act on.
        public static bool quitRequested;
        public static string sceneRequested;

        /// While building a scene no Awake runs; LoadScene then wakes every object at once.
        public static void BeginScene() { suspendActivation = true; }
        public static void LoadScene()
        {
            suspendActivation = false;
            foreach (GameObject go in allObjects.ToList())
                if (go.transform.parent == null && go.activeInHierarchy) Activated(go);
        }

        /// The scene's objects, in the order they were made.
        public static IEnumerable<GameObject> Objects() { return allObjects.ToList(); }

        internal static void Register(GameObject go) { if (!buildingAsset) allObjects.Add(go); }

        internal static IEnumerable<Object> FindActive(Type type)
        {
            foreach (GameObject go in allObjects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            if (type == typeof(GameObject)) foreach (GameObject go in allObjects) if (go.activeInHierarchy) yield return go;
        }

        /// Public List and array fields start empty, as Unity's serializer leaves them.
        internal static void InitSerializedCollections(object target)
        {
            foreach (FieldInfo f in Object.SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static object Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return null;
        }

        internal static void Report(Exception e)
        {
            exceptions.Add(e);
            Debug.LogException(e);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        /// A GameObject became active in the hierarchy: Awake (the first time) and OnEnable.
        internal static void Activated(GameObject root)
        {
            if (suspendActivation) return;
            foreach (GameObject go in Tree(root).ToList())
            {
                foreach (Component c in go.components.ToList())
                {
                    if (c is AudioSource audio && !audio.onEnableSent && audio.enabledValue && go.activeInHierarchy) { audio.onEnableSent = true; if (audio.playOnAwake) audio.Play(); }
                    if (!(c is MonoBehaviour mb) || mb.destroyed || !go.activeInHierarchy) continue;
                    if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                    if (mb.enabledValue && go.activeInHierarchy && !mb.destroyed && !mb.onEnableSent)
                    {
                        mb.onEnableSent = true;
                        Send(mb, "OnEnable");
                    }
                }
            }
        }

        internal static void Deactivated(GameObject root)
        {
            foreach (GameObject go in Tree(root).ToList())
                foreach (Component c in go.components.ToList())
                    if (c is AudioSource audio) { audio.onEnableSent = false; audio.Stop(); }
                    else if (c is MonoBehaviour mb && mb.awoken)
                    {
                        Coroutines.Stop(mb, x => true);
                        if (mb.onEnableSent) { mb.onEnableSent = false; Send(mb, "OnDisable"); }
                    }
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (value)
            {
                if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                if (!mb.onEnableSent) { mb.onEnableSent = true; Send(mb, "OnEnable"); }
            }
            else if (mb.onEnableSent) { mb.onEnableSent = false; Send(mb, "OnDisable"); }
        }

        internal static void QueueDestroy(Object obj, float when) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, when)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivated(go);
                foreach (GameObject g in Tree(go).ToList())
                {
                    foreach (Component c in g.components.ToList())
                    {
                        if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                    allObjects.Remove(g);
                }
                go.transform.Detach();
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.onEnableSent && c.gameObject.activeInHierarchy) { mb.onEnableSent = false; Send(mb, "OnDisable"); }
                    Coroutines.Stop(mb, x => true);
                    Send(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in allObjects.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.enabledValue && mb.awoken && !mb.destroyed) list.Add(mb);
            return list;
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var pending = Live().Where(mb => !mb.started).ToList();
                if (pending.Count == 0) return;
                foreach (MonoBehaviour mb in pending)
                {
                    if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    object result = Send(mb, "Start");
                    if (result is IEnumerator routine) mb.StartCoroutine(routine);
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, message);
        }

        /// One frame of the player loop, dt seconds of game time.
        public static void Step(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.realtimeSinceStartup += dt;
            float scaled = dt * Time.timeScale;
            RunStarts();
            fixedAccumulator += scaled;
            // Unity caps a frame's catch-up at Time.maximumDeltaTime; this loop has no cap and
            // runs every whole fixed step that dt holds, and Time.deltaTime is the full scaled dt.
            // For example, dt 1 with fixedDeltaTime 0.02 and timeScale 1 gives 50 FixedUpdate
            // calls in one Step.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Coroutines.Resume(Coroutines.Phase.Fixed);
            }
            Time.deltaTime = scaled;
            Time.time += scaled;
            Broadcast("Update");
            Coroutines.Resume(Coroutines.Phase.Update);
            Broadcast("LateUpdate");
            Coroutines.Resume(Coroutines.Phase.EndOfFrame);
            foreach (var pair in destroyQueue.ToList())
                if (pair.Value <= Time.time + 1e-6f) { destroyQueue.Remove(pair); DestroyNow(pair.Key); }
            Input.EndFrame();
        }
        static float fixedAccumulator;

        /// OnApplicationPause(paused) and OnApplicationFocus(!paused) to every live script.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Live()) Send(mb, "OnApplicationPause", paused);
            foreach (MonoBehaviour mb in Live()) Send(mb, "OnApplicationFocus", !paused);
        }

        public static void Quit()
        {
            foreach (MonoBehaviour mb in Live()) Send(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// Drops every object, for a new start in the same process.
        public static void Reset()
        {
            foreach (GameObject go in allObjects.ToList()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            allObjects.Clear();
            destroyQueue.Clear();
            Coroutines.Clear();
            Resources.Clear();
            exceptions.Clear();
            Time.Reset();
            Input.EndFrame();
            fixedAccumulator = 0;
            quitRequested = false;
            sceneRequested = null;
        }
    }
}
