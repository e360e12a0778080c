// Engine stand-in: the engine's inner loop, which wakes objects, sends them their messages by name,
// runs coroutines and invokes, clones objects and destroys them. The host drives it (EngineHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour Owner;
            public MethodInfo Method;
            public double Next;
            public float Rate;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> Invokes = new List<Invoke>();
        internal static bool MakingAsset;
        private static readonly Dictionary<(Type, string, int), MethodInfo> Methods = new Dictionary<(Type, string, int), MethodInfo>();
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (Methods.TryGetValue((type, name, parameters), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(Declared).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return Methods[(type, name, parameters)] = found;
        }

        /// <summary>Calls a message method by name; an exception is logged, as the engine does.</summary>
        internal static object Send(Object target, string message, params object[] args)
        {
            var method = FindMethod(target.GetType(), message, args.Length);
            if (method == null) return null;
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); return null; }
        }

        internal static void Attach(GameObject go, Component component)
        {
            component._gameObject = go;
            go._components.Add(component);
        }

        internal static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform._children.ToList().SelectMany(child => Tree(child.gameObject)));

        /// <summary>Awake once, then OnEnable while enabled.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b._awake)
            {
                b._awake = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b._destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go._components.ToList()) if (go.activeInHierarchy) Wake(c);
            foreach (var child in go.transform._children.ToList())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var each in Tree(go))
            {
                foreach (var c in each._components.OfType<Behaviour>().ToList())
                    if (c._awake && c.enabled) Send(c, "OnDisable");
                Coroutines.RemoveAll(r => r.Owner.gameObject == each);
            }
        }

        internal static void Live(GameObject clone)
        {
            foreach (var each in Tree(clone)) Objects.Add(each);
            if (clone.activeInHierarchy) Activate(clone);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go._destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            foreach (var each in Tree(go).Reverse())
            {
                foreach (var c in each._components.ToList()) Gone(c);
                each._destroyed = true;
                Objects.Remove(each);
            }
            go.transform.SetParentKeepLocal(null);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c._destroyed || c is Transform) return;
            if (c is Behaviour b && b._awake && b.enabled && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
            Gone(c);
            c.gameObject._components.Remove(c);
        }

        private static void Gone(Component c)
        {
            if (c is Behaviour b && b._awake) Send(c, "OnDestroy");
            c._destroyed = true;
            Coroutines.RemoveAll(r => r.Owner == c);
            Invokes.RemoveAll(i => i.Owner == c);
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { _activeSelf = source._activeSelf };
            Objects.Remove(go);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform._localRotation = source.transform._localRotation;
            foreach (var c in source._components.Where(c => !(c is Transform) && !c._destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
                Attach(go, copy);
                map[c] = copy;
            }
            foreach (var child in source.transform._children)
                CloneTree(child.gameObject, map).transform.SetParentKeepLocal(go.transform);
            return go;
        }

        private static bool Serialized(FieldInfo f) =>
            !f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)
            && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

        /// <summary>
        /// Copies the serialized fields, as the engine's serializer does: references into the cloned
        /// tree point at the clones, plain [Serializable] classes, arrays and lists are copied.
        /// </summary>
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                 && t != typeof(Component) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(Declared))
                    if (Serialized(f) || from.GetType().IsValueType) f.SetValue(to, CloneValue(f.GetValue(from), map));
            }
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string) return value;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(CloneValue(item, map));
                return copy;
            }
            if (!type.IsValueType && !type.IsDefined(typeof(SerializableAttribute))) return value;
            var result = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, result, map);
            return result;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { Owner = owner };
            coroutine.Stack.Push(routine);
            Coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        /// <summary>Runs a coroutine to its next wait; a nested routine runs inside it.</summary>
        private static void Advance(Coroutine c)
        {
            while (true)
            {
                bool moved;
                try { moved = c.Stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogError(e.ToString()); moved = false; c.Stack.Clear(); }
                if (!moved)
                {
                    if (c.Stack.Count > 0) c.Stack.Pop();
                    if (c.Stack.Count > 0) continue;
                    c.Done = true;
                    Coroutines.Remove(c);
                    return;
                }
                var current = c.Stack.Peek().Current;
                if (current is IEnumerator nested)
                {
                    c.Stack.Push(nested);
                    continue;
                }
                c.ReadyFrame = Time.frameCount + 1;
                c.ResumeAt = current is WaitForSeconds w ? Time._time + w.m_Seconds : 0;
                c.WaitFor = current as Coroutine;
                return;
            }
        }

        internal static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time._time += deltaTime;
            Time.frameCount++;
            Input.BeginFrame();
            var behaviours = Objects.ToList().Where(go => go.activeInHierarchy)
                .SelectMany(go => go._components.OfType<Behaviour>()).ToList();
            bool Running(Behaviour b) => !b._destroyed && b._awake && b.enabled && b.gameObject.activeInHierarchy;
            foreach (var b in behaviours.Where(b => !b._started))
            {
                if (!Running(b)) continue;
                b._started = true;
                if (Send(b, "Start") is IEnumerator routine) StartCoroutine((MonoBehaviour)b, routine);
            }
            foreach (var b in behaviours) if (Running(b) && b._started) Send(b, "Update");
            foreach (var i in Invokes.ToList())
            {
                while (Invokes.Contains(i) && Time._time >= i.Next - 1e-6)
                {
                    i.Next += i.Rate;
                    Send(i.Owner, i.Method.Name);
                    if (i.Rate <= 0) Invokes.Remove(i);
                }
            }
            foreach (var c in Coroutines.ToList())
            {
                if (Coroutines.Contains(c) && Time.frameCount >= c.ReadyFrame && Time._time >= c.ResumeAt - 1e-6
                    && (c.WaitFor == null || c.WaitFor.Done)) Advance(c);
            }
            foreach (var b in behaviours) if (Running(b) && b._started) Send(b, "LateUpdate");
            Input.EndFrame();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal int ReadyFrame;
        internal double ResumeAt;
        internal Coroutine WaitFor;
        internal bool Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public static class Time
    {
        internal static double _time;
        public static float deltaTime { get; internal set; }
        public static float time => (float)_time;
        public static int frameCount { get; internal set; }
    }
}
