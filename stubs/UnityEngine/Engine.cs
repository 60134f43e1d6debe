// Stand-in for the Unity engine's player, which can't be had here: the running scene and its frame
// step, input, time, log and the build settings' scenes, in the fewest members the start needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The running scene; prefabs are GameObjects outside it.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        internal static IEnumerable<Component> components => objects.SelectMany(o => o.components);

        /// <summary>Calls Start on each behaviour in the scene that has not had it; returns them all.</summary>
        public static MonoBehaviour[] Start()
        {
            MonoBehaviour[] behaviours = components.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            return behaviours;
        }

        /// <summary>One frame: Start for the new, FixedUpdate, trigger contacts, Update, then Destroy.</summary>
        public static void Frame()
        {
            MonoBehaviour[] behaviours = Start();
            foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("FixedUpdate");
            Touch();
            foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("Update");
            foreach (Object obj in doomed)
            {
                obj.destroyed = true;
                objects.Remove(obj as GameObject);
            }
            doomed.Clear();
            Time.frameCount++;
        }

        /// <summary>Sends OnTriggerEnter2D to both objects of each pair of circles that begin to overlap.</summary>
        static void Touch()
        {
            CircleCollider2D[] colliders = components.OfType<CircleCollider2D>().ToArray();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    (CircleCollider2D a, CircleCollider2D b) = (colliders[i], colliders[j]);
                    Vector3 apart = a.transform.position - b.transform.position;
                    if (MathF.Sqrt(apart.x * apart.x + apart.y * apart.y) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnTriggerEnter2D");
                    b.gameObject.SendMessage("OnTriggerEnter2D");
                }
            }
            touching = now;
        }
    }

    public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Space }

    public static class Input
    {
        /// <summary>The keys held down, set by the start.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>-1, 0 or 1 from A/D and the left/right arrows, or S/W and the down/up arrows.</summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow)
            : Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);

        static float Axis(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>The scenes of the build settings by name: each puts its objects into the running scene.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Whether Quit was called.</summary>
        public static bool quit;

        /// <summary>Replaces the running scene's objects with those of the named scene.</summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject obj in Engine.objects) obj.destroyed = true;
            Engine.objects.Clear();
            scenes[name]();
        }

        public static void Quit() => quit = true;
    }
}
