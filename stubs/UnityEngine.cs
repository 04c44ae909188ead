// Stand-in for the Unity engine (UnityEngine.dll), which can't run here: only the members that the
// game's scripts call, plus Engine, the frame loop that Unity's player runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A copy of a GameObject, with copies of its components, at that pose in the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in source.components)
                copy.Attach((Component)component.MemberwiseClone());
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>Like Unity, a new GameObject belongs to the scene that is loaded.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T { name = name });

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        /// <summary>Turns by these Euler angles in degrees about the object's own axes.</summary>
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Routine> routines = new List<Routine>();
        internal readonly List<Routine> invokes = new List<Routine>();

        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { steps = routine };
            if (running.Step()) routines.Add(running);
        }

        /// <summary>Calls the named method of this script, private too, after delay and then every rate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Routine { method = methodName, wait = time, rate = repeatRate });
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    /// <summary>A coroutine, or a repeating invoke, with the scaled time it still waits.</summary>
    internal class Routine
    {
        public IEnumerator steps;
        public string method;
        public float wait, rate;
        public bool waitsFrame;
        /// <summary>The frame it began in, which doesn't advance it: its wait starts from there.</summary>
        public readonly int born = Engine.FrameCount;

        /// <summary>Runs to the next yield; false once the routine has ended.</summary>
        public bool Step()
        {
            if (!steps.MoveNext()) return false;
            var seconds = steps.Current as WaitForSeconds;
            wait = seconds == null ? 0 : seconds.seconds;
            waitsFrame = seconds == null;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The player loop that Unity runs, and the loaded scene. The host sets SceneBuilder, which
    /// replaces the scene's objects with a build index's, and runs frames; Log holds what the
    /// player would see or hear outside the scene (ads, banners removed, URLs, sounds, scene loads,
    /// quit) until the host reads it.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Log = new List<string>();
        public static readonly HashSet<string> HeldKeys = new HashSet<string>();
        public static Action<int> SceneBuilder;
        public static int LoadedLevel;
        public static bool QuitRequested;
        public static int FrameCount;
        internal static int? pendingLevel;

        /// <summary>SceneBuilder replaces the current scene's objects with that build index's.</summary>
        public static void Load(int index)
        {
            pendingLevel = null;
            LoadedLevel = index;
            SceneBuilder(index);
            Log.Add("scene loaded: " + index);
        }

        /// <summary>
        /// Start, once, for each script that hasn't had it: first in a frame, and before a tap, which
        /// Unity handles after the frame's Starts.
        /// </summary>
        public static void StartScripts()
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
        }

        static List<MonoBehaviour> Scripts() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

        /// <summary>One frame: Start, Update, coroutines, invokes, LateUpdate, then a pending load.</summary>
        public static void Frame(float seconds)
        {
            FrameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            StartScripts();
            var scripts = Scripts();
            foreach (var script in scripts) script.Call("Update");
            foreach (var script in scripts)
            {
                foreach (var routine in script.routines.Where(r => r.born != FrameCount).ToList())
                {
                    routine.wait -= Time.deltaTime;
                    if ((routine.waitsFrame || routine.wait <= 0) && !routine.Step()) script.routines.Remove(routine);
                }
                foreach (var invoke in script.invokes.Where(r => r.born != FrameCount))
                {
                    invoke.wait -= Time.deltaTime;
                    if (invoke.wait > 0) continue;
                    invoke.wait += invoke.rate;
                    script.Call(invoke.method);
                }
            }
            foreach (var script in scripts) script.Call("LateUpdate");
            if (pendingLevel.HasValue) Load(pendingLevel.Value);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees about z, then x, then y, as Unity orders them.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(float x, float y, float z, float degrees)
        {
            var half = degrees * Math.PI / 360;
            var sin = (float)Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var t = Cross(q, v) * 2;
            return v + t * q.w + Cross(q, t);
        }

        static Vector3 Cross(Quaternion q, Vector3 v) => new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's time times timeScale, set by the frame loop.</summary>
        public static float deltaTime { get; internal set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Input
    {
        public static bool GetKey(string name) => Engine.HeldKeys.Contains(name);
    }

    public static class Application
    {
        /// <summary>The folder of the progress file; a test may point it elsewhere.</summary>
        public static string persistentDataPath = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaxiGame")).FullName;

        /// <summary>Loads that build index at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void OpenURL(string url) { Engine.Log.Add("URL opened: " + url); }
        public static void Quit() { Engine.QuitRequested = true; Engine.Log.Add("quit"); }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Engine.Log.Add("sound started: " + name); }
        public void Stop() { if (isPlaying) Engine.Log.Add("sound stopped: " + name); isPlaying = false; }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class MeshRenderer : Component
    {
        /// <summary>The renderer's own material instances; the host fills them.</summary>
        public Material[] materials = new Material[0];
        public Material material => materials[0];
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }
}
