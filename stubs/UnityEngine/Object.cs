// Stand-in for the Unity engine: objects, components and the script lifecycle, as far as the game's
// scripts use them. The frame loop and the host side are in StandIn.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Engine objects for the game's scripts: each GameObject keeps its Transform as its first
    /// component and joins StandIn's object list when made, and the finders return only live
    /// objects, ones neither destroyed nor inactive.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.go.objectName : objectName; }
            // On a component this writes a field that the getter never reads, so the name read
            // back does not change; Unity renames the component's GameObject instead.
            set { objectName = value; }
        }

        static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !Alive(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj, float t = 0) { StandIn.Destroy(obj, t); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return StandIn.Instantiate(original, position, rotation);
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            StandIn.objects.Add(this);
        }

        internal bool Live { get { return !destroyed && activeSelf; } }

        public GameObject gameObject { get { return this; } }

        public Transform transform
        {
            get
            {
                if (destroyed)
                    throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
                return (Transform)components[0];
            }
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            if (Live && c is MonoBehaviour mb)
                StandIn.Awaken(mb);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            StandIn.SendMessage(this, methodName, null, false, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            StandIn.SendMessage(this, methodName, value, true, options);
        }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            if (Live)
                foreach (Component c in components.ToArray())
                    if (c is MonoBehaviour mb && !mb.awoken)
                        StandIn.Awaken(mb);
        }

        public static GameObject Find(string name)
        {
            return StandIn.objects.Find(o => o.Live && o.name == name);
        }

        /// <summary>
        /// A tag that no object has gives null here, even one never defined; Unity throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return StandIn.objects.Find(o => o.Live && o.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return StandIn.objects.FindAll(o => o.Live && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

        // The copy that Instantiate makes of a component starts from a clone of it.
        internal virtual void Cloned() { }

        // The engine components' own step, once a frame.
        internal virtual void Step() { }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// There is no parent here, so this is the world position and has no setter; in Unity it is
        /// relative to the parent.
        /// </summary>
        public Vector3 localPosition { get { return position; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition != position)
                rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Cloned() { awoken = started = false; }

        public void StartCoroutine(IEnumerator routine) { StandIn.StartCoroutine(this, routine); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { StandIn.InvokeRepeating(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { StandIn.CancelInvoke(this, methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
