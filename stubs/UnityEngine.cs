// Заглушка движка Unity (a stand-in for the Unity engine): только то, что вызывают скрипты игры, и Engine — часть движка, которой управляет хост
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : System.Attribute { }

    public class Object
    {
        internal bool destroyed;

        static bool Dead(Object o) => (object)o == null || o.destroyed;
        // Как в Unity: уничтоженный объект равен null
        public static bool operator ==(Object a, Object b) => (object)a == b || Dead(a) && Dead(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object b && this == b;
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject();
            copy.transform.position = original.transform.position;
            foreach (var c in original.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Unity removes a destroyed component from its GameObject. Here, destroying a single
        /// component only flags it, so it stays in the components list and Step still sends it
        /// Update.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Engine.now + t));

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Components().OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject() => Engine.scene.Add(this);

        /// <summary>
        /// Unity also calls OnEnable or OnDisable on the components when an object is activated or
        /// deactivated. This stub only changes the flag.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Transform
    {
        public Vector2 position;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        /// <summary>
        /// Transform is not a Component in this stub, so GetComponent&lt;Transform&gt;() gives
        /// null, unlike Unity, which returns the object's Transform.
        /// </summary>
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, at = Engine.now + time, repeat = repeatRate });
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) { } // Анимации не рисуются
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static float Distance(Vector2 a, Vector2 b) => System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float d = Distance(current, target);
            if (d <= maxDistanceDelta) return target;
            return new Vector2(current.x + (target.x - current.x) / d * maxDistanceDelta, current.y + (target.y - current.y) / d * maxDistanceDelta);
        }
    }

    public static class Mathf
    {
        public static float Round(float f) => System.MathF.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.frame * timeScale;
    }

    public static class Application
    {
        /// <summary>
        /// Unity closes the player here. This stub only sets Engine.quit, which stops the loop in
        /// Game.Run.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    // Цикл кадров, клики и игровое время: то, что в Unity делает сам движок
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour behaviour; public string method; public float at, repeat; }

        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static float now, frame;
        public static bool quit;

        internal static IEnumerable<Component> Components() => scene.Where(g => g.activeSelf).SelectMany(g => g.components);

        static List<MonoBehaviour> Live() => Components().OfType<MonoBehaviour>().ToList();

        static void Send(MonoBehaviour b, string message) =>
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);

        public static void Step(float seconds)
        {
            frame = seconds;
            now += Time.deltaTime;
            for (List<MonoBehaviour> fresh; (fresh = Live().Where(b => !b.started).ToList()).Count > 0;)
                foreach (var b in fresh) { b.started = true; Send(b, "Start"); }
            foreach (var b in Live()) Send(b, "Update");
            foreach (var i in invokes.ToList())
            {
                if (i.behaviour.destroyed) invokes.Remove(i);
                else if (i.at <= now)
                {
                    if (i.repeat < 0) invokes.Remove(i); else i.at += i.repeat;
                    Send(i.behaviour, i.method);
                }
            }
            foreach (var d in doomed.Where(d => d.at <= now).ToList()) { doomed.Remove(d); Kill(d.obj); }
        }

        public static void Click(GameObject target)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnMouseDown");
        }

        internal static void Clear()
        {
            foreach (var g in scene.ToList()) Kill(g);
            invokes.Clear();
            doomed.Clear();
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                scene.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
            }
        }
    }
}
