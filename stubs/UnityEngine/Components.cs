// Stand-in for the Unity engine's own components. Missing art is a blank placeholder: every
// animation clip is made on first use and lasts 1 s, every sound is a blank clip of 1 s.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationState
    {
        public readonly string name;
        public int layer;
        public WrapMode wrapMode;
        public float speed = 1;
        public float length = 1;
        internal float time;
        internal bool playing;

        internal AnimationState(string name) { this.name = name; }
        internal void Halt() { playing = false; time = 0; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        public WrapMode wrapMode;
        internal List<AnimationState> states = new List<AnimationState>();

        /// <summary>
        /// An unknown name adds a new state here, where Unity's indexer returns null; so Play,
        /// Blend, Stop and IsPlaying accept any name.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state = states.Find(s => s.name == name);
                if (state == null)
                    states.Add(state = new AnimationState(name));
                return state;
            }
        }

        public void Play(string name)
        {
            Stop();
            this[name].playing = true;
        }

        public void Blend(string name) { this[name].playing = true; }
        public void Stop() { states.ForEach(s => s.Halt()); }
        public void Stop(string name) { this[name].Halt(); }
        public bool IsPlaying(string name) { return this[name].playing; }
        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

        internal override void Cloned()
        {
            states = states.ConvertAll(s => new AnimationState(s.name) { layer = s.layer, wrapMode = s.wrapMode, speed = s.speed });
        }

        internal override void Step()
        {
            foreach (AnimationState s in states)
            {
                if (!s.playing)
                    continue;
                s.time += Time.deltaTime * s.speed;
                WrapMode wrap = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (wrap != WrapMode.Loop && s.time >= s.length)
                    s.Halt();
            }
        }
    }

    public class AudioSource : Behaviour
    {
        float left;
        public bool isPlaying { get { return left > 0; } }
        public void Play() { left = 1; }
        internal override void Step() { left -= StandIn.FrameTime; }
    }

    public class NavMeshAgent : Behaviour
    {
        const float Speed = 3.5f;
        Vector3 destination;
        bool hasDestination, stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasDestination = true;
        }

        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        /// <summary>
        /// Walks straight at a constant 3.5 units a second with no path, acceleration or obstacles,
        /// where Unity's agent follows a computed NavMesh path; SetDestination always returns true.
        /// </summary>
        internal override void Step()
        {
            if (!hasDestination || stopped)
                return;
            Vector3 way = destination - transform.position;
            float step = Speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Only velocity moves the body: no gravity, drag or collisions, all of which Unity's
        /// Rigidbody applies.
        /// </summary>
        internal override void Step() { transform.position += velocity * Time.deltaTime; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                GameObject o = StandIn.objects.Find(g => g.Live && g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled);
                return o == null ? null : o.GetComponent<Camera>();
            }
        }

        // A perspective projection with a 60 degree field of view: x right, y up, z the distance in front.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float focal = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);
            return new Vector3(Screen.width / 2f + p.x * focal / p.z, Screen.height / 2f + p.y * focal / p.z, p.z);
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 at = transform.position;
            Rect r = new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return r.Contains(new Vector2(screenPosition.x, screenPosition.y));
        }
    }

    public class TextMesh : Component { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public struct RaycastHit { }
}
