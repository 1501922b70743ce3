// Stand-in for the Unity player loop: the host (tests, example/) drives frames, clicks, pauses and scene
// loads through Engine, and script messages (Awake, OnEnable, Start, Update, ...) are found by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal class PendingInvoke
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Behaviour> waiting = new List<Behaviour>();
        static int deferDepth;
        static string sceneToLoad;

        /// <summary>
        /// Destroys every object and forgets pending invokes and loads; game time starts again at 0.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList())
            {
                go.DestroyTree();
            }
            invokes.Clear();
            waiting.Clear();
            scenes.Clear();
            sceneToLoad = null;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
        }

        public static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(o => o.activeInHierarchy).ToList();
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Runs build as a scene load does: every object it makes is awoken only after build has set
        /// their fields.
        /// </summary>
        public static void Build(Action build)
        {
            using (Deferred())
            {
                build();
            }
        }

        internal static void LoadSceneAsync(string name)
        {
            sceneToLoad = name;
        }

        static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList())
            {
                go.DestroyTree();
            }
            Build(build);
        }

        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
            {
                if (b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (var b in Behaviours().Where(b => b.started).ToList())
            {
                if (b.isActiveAndEnabled)
                {
                    Call(b, "Update", null);
                }
            }
            foreach (var due in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.target)
                {
                    Call(due.target, due.method, null);
                }
            }
            // A load requested through LoadSceneAsync runs at the end of this same Frame call,
            // after the due invokes, while Unity finishes an asynchronous load on a later frame.
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
            {
                Frame(deltaTime);
            }
        }

        /// <summary>
        /// A pointer click: the nearest object up the hierarchy with click handlers gets it.
        /// </summary>
        public static void Click(GameObject go)
        {
            if (!go || !go.activeInHierarchy)
            {
                return;
            }
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                // No raycast is made, so an object covering this one never blocks the click,
                // unlike Unity's EventSystem.
                var handlers = t.gameObject.GetComponents<EventSystems.IPointerClickHandler>().Where(h => ((Behaviour)h).isActiveAndEnabled).ToList();
                if (handlers.Count > 0)
                {
                    var data = new EventSystems.PointerEventData { pointerPress = go };
                    handlers.ForEach(h => h.OnPointerClick(data));
                    return;
                }
            }
        }

        public static void Pause(bool paused)
        {
            foreach (var b in Behaviours().Where(b => b.awoken && b.gameObject.activeInHierarchy).ToList())
            {
                Call(b, "OnApplicationPause", paused);
            }
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>().ToList());
        }

        internal static IDisposable Deferred()
        {
            deferDepth++;
            return new Scope();
        }

        class Scope : IDisposable
        {
            public void Dispose()
            {
                if (--deferDepth > 0)
                {
                    return;
                }
                var woken = waiting.ToList();
                waiting.Clear();
                foreach (var b in woken)
                {
                    if (b && b.gameObject.activeInHierarchy)
                    {
                        Wake(b);
                    }
                }
            }
        }

        /// <summary>
        /// Awake once, then OnEnable when enabled; both wait while a load is being built.
        /// </summary>
        internal static void Wake(Behaviour b)
        {
            if (deferDepth > 0)
            {
                waiting.Add(b);
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b && b.isActiveAndEnabled && !b.onEnableCalled)
            {
                b.onEnableCalled = true;
                Call(b, "OnEnable", null);
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (value)
            {
                Wake(b);
            }
            else if (b.onEnableCalled)
            {
                b.onEnableCalled = false;
                Call(b, "OnDisable", null);
            }
        }

        internal static void ActivityChanged(GameObject go, bool nowActive)
        {
            foreach (var b in go.components.OfType<Behaviour>().ToList())
            {
                if (nowActive)
                {
                    Wake(b);
                }
                else
                {
                    SetEnabled(b, false);
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                GameObject child = go.transform.GetChild(i).gameObject;
                if (child.activeSelf)
                {
                    ActivityChanged(child, nowActive);
                }
            }
        }

        internal static void Dispose(Behaviour b, bool wasActive)
        {
            if (wasActive)
            {
                SetEnabled(b, false);
            }
            if (b.awoken)
            {
                Call(b, "OnDestroy", null);
            }
            invokes.RemoveAll(i => i.target == b);
        }

        /// <summary>
        /// Calls a script message by name, private methods of base classes included; false when the
        /// script has none.
        /// </summary>
        internal static bool Call(Component target, string method, object arg)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                if (m == null)
                {
                    continue;
                }
                try
                {
                    m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
                }
                catch (TargetInvocationException e)
                {
                    // The script's exception reaches the host and stops the rest of the frame,
                    // whereas Unity logs an exception thrown from a message and goes on with the
                    // other scripts.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return true;
            }
            return false;
        }
    }
}
