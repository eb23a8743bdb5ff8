// Stand-in for the Unity engine: the host side that the example and the tests share, and the frame
// loop that runs the scripts as Unity does. Start a scene, run frames (1/30 s each), press a button
// that the last frame drew, give touches for the next frame, read what the last frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // What GUI drew in a frame: its kind (Box, Label, Button, DrawTexture), rect, and text or texture name.
    public record Drawn(string Kind, Rect Rect, string Text)
    {
        public override string ToString() { return Kind + " \"" + Text + "\" " + Rect; }
    }

    // A gizmo drawn in a frame; Size is the cube's size, or the sphere's radius on each axis.
    public record Gizmo(string Shape, Color Color, Vector3 Center, Vector3 Size)
    {
        public override string ToString() { return "Gizmo " + Shape + " " + Color + " at " + Center + " size " + Size; }
    }

    public static class StandIn
    {
        public const float FrameTime = 1f / 30;
        const double Early = 1e-4;

        public static TextWriter Output = Console.Out;
        public static IReadOnlyList<Drawn> Drawn { get; private set; } = new List<Drawn>();
        public static IReadOnlyList<Gizmo> Gizmos { get; private set; } = new List<Gizmo>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double time;
        internal static float deltaTime;
        internal static Touch[] touches = new Touch[0];
        static string levelToLoad;
        static int loadAt;
        static AsyncOperation loading;
        internal static List<Gizmo> gizmos = new List<Gizmo>();

        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double wakeAt; }
        class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static readonly List<Touch> nextTouches = new List<Touch>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Drawn> drawing = new List<Drawn>();
        static Vector2? nextClick, click;
        static int frame;

        // A new empty scene under a level name.
        public static void NewScene(string level)
        {
            Clear();
            Application.loadedLevelName = level;
            Time.timeScale = 1;
            levelToLoad = null;
            nextClick = null;
            nextTouches.Clear();
            Drawn = new List<Drawn>();
            Gizmos = new List<Gizmo>();
        }

        static void Clear()
        {
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
        }

        // Presses, in the next frame, the button that the last frame drew with this text or texture name.
        public static bool Click(string label)
        {
            Drawn button = Drawn.FirstOrDefault(d => d.Kind == "Button" && d.Text == label);
            if (button != null)
                nextClick = new Vector2(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2);
            return button != null;
        }

        // One more touch at this screen point in the next frame.
        public static void Touch(float x, float y) { nextTouches.Add(new Touch { position = new Vector2(x, y) }); }

        public static Component[] ComponentsOf(GameObject o) { return o.components.ToArray(); }
        public static bool IsActive(GameObject o) { return o.Live; }
        public static string[] Playing(Animation a) { return a.states.Where(s => s.playing).Select(s => s.name).ToArray(); }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        static void Frame()
        {
            frame++;
            // Every frame advances game time by exactly 1/30 s, scaled by Time.timeScale; Unity's
            // deltaTime follows the real length of each frame.
            deltaTime = FrameTime * Time.timeScale;
            time += deltaTime;
            touches = nextTouches.ToArray();
            nextTouches.Clear();
            click = nextClick;
            nextClick = null;

            foreach (MonoBehaviour mb in Scripts())
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && Runs(mb))
                    Call(mb, "Update");
            // Coroutines of an inactive object are kept here and resume once it is active again;
            // Unity stops them when the object is deactivated.
            foreach (Routine r in routines.ToArray())
                if (r.frame < frame && time >= r.wakeAt - Early && r.owner.go.Live)
                    Advance(r);
            foreach (Repeat r in invokes.ToArray())
                if (time >= r.next - Early && r.owner.go.Live)
                {
                    r.next += r.rate;
                    Call(r.owner, r.method);
                }
            foreach (Component c in objects.Where(o => o.Live).SelectMany(o => o.components).ToArray())
                c.Step();

            drawing = new List<Drawn>();
            // OnGUI runs once a frame here, after all updates; Unity may call it several times a
            // frame, once for each GUI event.
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && Runs(mb))
                    Call(mb, "OnGUI");
            Drawn = drawing;
            gizmos = new List<Gizmo>();
            // OnDrawGizmos runs in every frame here; Unity calls it only when the editor draws
            // gizmos.
            foreach (MonoBehaviour mb in Scripts())
                if (Runs(mb))
                    Call(mb, "OnDrawGizmos");
            Gizmos = gizmos;

            // Objects go only after OnGUI and the gizmos, so one destroyed with no delay still
            // draws in this frame; Unity removes it before rendering.
            foreach (var d in destroys.ToArray())
                if (time >= d.at - Early)
                {
                    destroys.Remove(d);
                    Remove(d.target);
                }
            if (levelToLoad != null && frame >= loadAt)
            {
                Clear();
                Application.loadedLevelName = levelToLoad;
                loading.isDone = true;
                levelToLoad = null;
                Output.WriteLine("level loaded " + Application.loadedLevelName);
            }
        }

        static MonoBehaviour[] Scripts()
        {
            return objects.Where(o => o.Live).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(mb => mb.awoken).ToArray();
        }

        static bool Runs(MonoBehaviour mb) { return mb.go.Live && mb.enabled && !mb.destroyed; }

        /// <summary>
        /// No OnDestroy or OnDisable is called here when an object or component goes; Unity calls
        /// them.
        /// </summary>
        static void Remove(Object target)
        {
            if (target is GameObject o)
            {
                objects.Remove(o);
                o.components.ForEach(c => c.destroyed = true);
                routines.RemoveAll(r => r.owner.go == o);
                invokes.RemoveAll(r => r.owner.go == o);
            }
            else if (target is Component c)
                c.go.components.Remove(c);
            target.destroyed = true;
        }

        // A level loads at the end of this frame; an async load, at the end of the next one, so that
        // its progress shows for a frame.
        internal static AsyncOperation LoadLevel(string name, int frames)
        {
            loadAt = levelToLoad == null ? frame + frames : Math.Min(loadAt, frame + frames);
            levelToLoad = name;
            return loading = new AsyncOperation();
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            Call(mb, "Main");
        }

        internal static void Destroy(Object target, float t)
        {
            if (target != null)
                destroys.Add((target, time + t));
        }

        // Copies the original's object and components; the copy's references to the original's parts
        // point to its own parts. Returns the copy's part of the original's type.
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject from = original as GameObject ?? ((Component)original).go;
            // The copy is always active and its scripts are woken even when the original is
            // inactive; Unity's copy keeps the original's active state.
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Dictionary<Object, Object> parts = new Dictionary<Object, Object> { [from] = copy, [from.transform] = copy.transform };
            foreach (Component c in from.components.Skip(1))
            {
                Component part = (Component)c.Clone();
                part.go = copy;
                part.Cloned();
                copy.components.Add(part);
                parts[c] = part;
            }
            foreach (Component part in copy.components.Skip(1))
                for (Type t = part.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(part) is Object o && parts.TryGetValue(o, out Object own))
                            f.SetValue(part, own);
            foreach (MonoBehaviour mb in copy.components.OfType<MonoBehaviour>().ToArray())
                Awaken(mb);
            return parts[original];
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r))
                routines.Add(r);
        }

        // Runs the coroutine to its next yield; false once it has ended.
        static bool Advance(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
                routines.Remove(r);
            r.frame = frame;
            r.wakeAt = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
            return more;
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new Repeat { owner = owner, method = method, next = time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(r => r.owner == owner && r.method == method);
        }

        internal static void SendMessage(GameObject target, string method, object value, bool hasValue, SendMessageOptions options)
        {
            if (!target.Live)
                return;
            bool received = false;
            foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToArray())
                received |= Call(mb, method, value, hasValue);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        // Calls the script's method of that name, public or not, with the value where it takes one; a
        // method that returns IEnumerator is started as a coroutine. False when there is no such method.
        static bool Call(MonoBehaviour mb, string name, object value = null, bool hasValue = false)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                methods[(type, name)] = m;
            }
            if (m == null)
                return false;
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length > 0 && !hasValue)
            {
                Debug.LogError("Failed to call function " + name + " of class " + type.Name + ": it requires " + ps.Length + " parameters");
                return true;
            }
            try
            {
                object[] args = ps.Length == 0 ? null : new[] { value == null || ps[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, ps[0].ParameterType) };
                if (m.Invoke(mb, args) is IEnumerator routine)
                    StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        static void LogException(Exception e)
        {
            Output.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        internal static void Draw(string kind, Rect rect, string text)
        {
            drawing.Add(new Drawn(kind, rect, text));
        }

        // A button is pressed when the frame's click point lies in it; the first such button takes the click.
        internal static bool Press(Rect rect, string text)
        {
            Draw("Button", rect, text);
            if (click == null || !rect.Contains(click.Value))
                return false;
            click = null;
            return true;
        }
    }
}
