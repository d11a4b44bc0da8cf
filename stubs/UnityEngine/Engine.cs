// Stand-in for the Unity player loop: one static world of objects, built by the host's scene
// functions and stepped a frame (0.02 s of game time) at a time. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each Step advances exactly this much game time, so FixedUpdate runs once per Update; in
        /// Unity frames vary in length and FixedUpdate can run zero or several times per frame at
        /// its default 0.02 s step.
        /// </summary>
        public const float FrameTime = 0.02f;

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<string> GuiLabels = new List<string>();
        public static TextWriter Output = Console.Out;
        public static TextWriter Log = Console.Error;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static string pendingScene;
        private static int deferWake;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static string SceneName { get; private set; }

        public static bool QuitRequested { get; internal set; }

        internal static int Frame { get; private set; }

        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int DueFrame;
        }

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            GuiLabels.Clear();
            Input.EndFrame();
            Input.held.Clear();
            Frame = 0;
            pendingScene = null;
            QuitRequested = false;
            SceneName = null;
        }

        /// <summary>A template that Instantiate copies by running its build function.</summary>
        public static GameObject Prefab(string name, Func<GameObject> build)
        {
            return new GameObject(name, build);
        }

        public static void LoadScene(string name)
        {
            if (!Scenes.TryGetValue(name, out Action build))
            {
                Log.WriteLine("Scene '" + name + "' couldn't be loaded: the host has no such scene.");
                return;
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            routines.Clear();
            SceneName = name;
            Build(() => { build(); return null; });
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        /// <summary>
        /// Runs a build function with Awake held back, then wakes what it built in creation order.
        /// </summary>
        public static GameObject Build(Func<GameObject> build)
        {
            int first = objects.Count;
            GameObject root;
            deferWake++;
            try
            {
                root = build();
            }
            finally
            {
                deferWake--;
            }
            // Nested builds leave waking to the outermost one; Unity instead calls Awake on an
            // instantiated active object during Instantiate itself.
            if (deferWake == 0)
            {
                objects.Skip(first).ToList().ForEach(WakeOne);
            }
            return root;
        }

        internal static void Register(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void Wake(GameObject gameObject)
        {
            if (deferWake == 0)
            {
                objects.Where(o => IsUnder(o, gameObject)).ToList().ForEach(WakeOne);
            }
        }

        private static void WakeOne(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            }
        }

        private static bool IsUnder(GameObject gameObject, GameObject ancestor)
        {
            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                if (t.gameObject == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        internal static void Destroy(GameObject gameObject)
        {
            objects.Where(o => IsUnder(o, gameObject)).ToList().ForEach(o => o.destroyed = true);
        }

        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
            Input.held.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.up.Add(key);
            Input.held.Remove(key);
        }

        /// <summary>
        /// One frame: Start, FixedUpdate and Update on each live script, coroutines, OnGUI, then
        /// destroyed objects go and a requested scene loads; true when one did.
        /// </summary>
        public static bool Step()
        {
            Frame++;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && Live(s)))
            {
                script.started = true;
                Call(script, "Start");
            }
            // LateUpdate is never called here, unlike Unity, which runs it on each live script
            // after all Update calls.
            foreach (string lifecycle in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour script in scripts.Where(s => s.started && Live(s)))
                {
                    Call(script, lifecycle);
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.Owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (Frame >= routine.DueFrame && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
            GuiLabels.Clear();
            foreach (MonoBehaviour script in scripts.Where(s => s.started && Live(s)))
            {
                // OnGUI runs once per frame here; Unity calls it once per GUI event, usually at
                // least twice a frame for layout and repaint.
                Call(script, "OnGUI");
            }
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.Owner.gameObject.destroyed);
            Input.EndFrame();
            string scene = pendingScene;
            pendingScene = null;
            if (scene != null)
            {
                LoadScene(scene);
            }
            return scene != null;
        }

        private static bool Live(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { Owner = owner, Body = body };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        private static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.Body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Log.WriteLine(e);
                return false;
            }
            WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
            // A wait becomes a whole number of frames, at least one: 1.1 s is 55 frames and 0.01 s
            // is one frame. Unity instead resumes on the first frame after that much time has
            // passed.
            routine.DueFrame = Frame + (wait == null ? 1 : Math.Max(1, (int)Math.Round(wait.seconds / FrameTime)));
            return true;
        }

        /// <summary>
        /// Sends a message, with an optional argument, to the live scripts of one object, or of
        /// every object when none is named; a method that returns IEnumerator starts as a coroutine.
        /// </summary>
        public static void SendMessage(string message, object argument = null, GameObject target = null)
        {
            foreach (GameObject gameObject in objects.Where(o => target == null || o == target).ToList())
            {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().Where(Live).ToList())
                {
                    Call(script, message, argument);
                }
            }
        }

        internal static object Call(MonoBehaviour script, string name, params object[] arguments)
        {
            MethodInfo method = Method(script.GetType(), name);
            if (method == null)
            {
                return null;
            }
            object[] parameters = method.GetParameters()
                .Select((p, i) => i < arguments.Length ? Convert(arguments[i], p.ParameterType) : null)
                .ToArray();
            try
            {
                object result = method.Invoke(script, parameters);
                if (result is IEnumerator routine)
                {
                    StartCoroutine(script, routine);
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                Log.WriteLine(e.InnerException);
                return null;
            }
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>A method of the script's class or its bases, found by name whatever its access.</summary>
        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = method;
            }
            return method;
        }
    }
}
