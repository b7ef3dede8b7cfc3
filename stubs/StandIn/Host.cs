// Stand-in for the part of Unity's player that runs a scene: it keeps the scene's objects, calls
// the scripts' messages in Unity's order (Awake and OnEnable on activation, Start before the first
// Update, Update each frame, OnDisable on deactivation), finds trigger contacts between box
// colliders, resumes coroutines, destroys objects at the end of the frame and sends a tap's
// pointer events. These are the hooks the start uses to play the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Num = System.Numerics;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Host
    {
        /// <summary>
        /// The folder that holds PlayerPrefs; the start may name another.
        /// </summary>
        public static string DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "endless-runner");

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static List<Coroutine> nextFrame = new List<Coroutine>();
        static List<Coroutine> endOfFrame = new List<Coroutine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static void Print(string line)
        {
            Console.WriteLine(line);
        }

        /// <summary>
        /// Every object of the scene, in hierarchy order.
        /// </summary>
        public static IEnumerable<GameObject> Hierarchy()
        {
            foreach (GameObject root in roots.ToList())
            {
                foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
                    yield return t.gameObject;
            }
        }

        internal static void Register(GameObject go)
        {
            roots.Add(go);
            Refresh(go);
        }

        internal static void Reparent(Transform child, Transform oldParent)
        {
            if (oldParent is null)
                roots.Remove(child.gameObject);
            else
                oldParent.children.Remove(child);
            if (child.parent is null)
                roots.Add(child.gameObject);
            else
                child.parent.children.Add(child);
            Refresh(child.gameObject);
        }

        /// <summary>
        /// Brings the life cycle in line with whether the object and its children are active in
        /// the hierarchy.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            bool now = go.activeInHierarchy;
            if (now == go.activeState)
                return;
            go.activeState = now;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (now)
                {
                    Wake(mb);
                }
                else
                {
                    if (mb.enabled)
                        Send(mb, "OnDisable");
                    nextFrame.RemoveAll(c => ReferenceEquals(c.owner, mb));
                    endOfFrame.RemoveAll(c => ReferenceEquals(c.owner, mb));
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                Refresh(child.gameObject);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled)
                Send(mb, "OnEnable");
        }

        internal static void Added(Component component)
        {
            if (component.gameObject.activeState && component is MonoBehaviour mb)
                Wake(mb);
        }

        /// <summary>
        /// Calls a script's message by name, private ones too. An exception is printed and the
        /// frame goes on, as in Unity's console.
        /// </summary>
        static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            Type type = mb.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null && method.GetParameters().Length != args.Length)
                    method = null;
                messages[(type, message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e, type.Name + "." + message);
            }
        }

        static void Call(Action action, string where)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Report(e, where);
            }
        }

        static void Report(Exception e, string where)
        {
            Print("exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
            // Only the first stack frame is printed, where Unity's console keeps the whole trace.
            string frame = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            if (frame != null)
                Print("  " + frame);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            Step(coroutine);
            return coroutine;
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForEndOfFrame resumes at the end of this frame,
        /// anything else next frame.
        /// </summary>
        static void Step(Coroutine coroutine)
        {
            bool more = false;
            Call(() => more = coroutine.routine.MoveNext(), coroutine.owner.GetType().Name + " coroutine");
            // Any yield but WaitForEndOfFrame resumes next frame, unlike Unity: WaitForSeconds
            // does not wait its time, and a yielded IEnumerator or Coroutine is not waited for as
            // a nested routine.
            if (!more || !coroutine.owner.gameObject.activeInHierarchy)
                return;
            (coroutine.routine.Current is WaitForEndOfFrame ? endOfFrame : nextFrame).Add(coroutine);
        }

        static void Resume(ref List<Coroutine> due)
        {
            List<Coroutine> now = due;
            due = new List<Coroutine>();
            foreach (Coroutine coroutine in now)
                Step(coroutine);
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed || pendingDestroy.Contains(obj))
                return;
            pendingDestroy.Add(obj);
        }

        static void FlushDestroyed()
        {
            List<Object> due = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (Object obj in due)
            {
                if (obj.destroyed)
                    continue;
                // No OnDestroy is sent to any script, unlike Unity; a destroyed component that is
                // not a GameObject is only marked, with no OnDisable, while a destroyed
                // GameObject's scripts get OnDisable through Refresh.
                if (obj is GameObject go)
                {
                    go.removed = true;
                    Refresh(go);
                    Transform parent = go.transform.parent;
                    if (parent is null)
                        roots.Remove(go);
                    else
                        parent.children.Remove(go.transform);
                    foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                    {
                        t.gameObject.destroyed = true;
                        foreach (Component c in t.gameObject.components)
                            c.destroyed = true;
                    }
                }
                obj.destroyed = true;
            }
        }

        /// <summary>
        /// Copies the object with its children. Each component is made anew, so its field
        /// initializers run now, then takes the original's public fields; references into the
        /// original's hierarchy point at the copy's counterparts.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> counterparts = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, counterparts);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in counterparts)
            {
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, counterparts);
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> counterparts)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(false);
            copy.tag = original.tag;
            if (parent != null)
            {
                copy.transform.parent = parent;
                copy.active = original.activeSelf;
            }
            Transform from = original.transform, to = copy.transform;
            to.localPos = from.localPos;
            to.localRot = from.localRot;
            to.localScl = from.localScl;
            counterparts[original] = copy;
            counterparts[from] = to;
            foreach (Component component in original.components.Skip(1))
            {
                Component made = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(made);
                counterparts[component] = made;
            }
            foreach (Transform child in from.children)
                CopyTree(child.gameObject, to, counterparts);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> counterparts)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Object o && counterparts.TryGetValue(o, out Object counterpart))
                        value = counterpart;
                    // Every public field is copied by reference, while Unity's Instantiate copies
                    // serialized fields, private SerializeField ones too, and deep-copies
                    // serialized lists and arrays; here such a list is shared with the original,
                    // and private fields keep their initializers.
                    field.SetValue(to, value);
                }
            }
        }

        /// <summary>
        /// One frame: pending Starts, every Update, coroutines due, trigger contacts, end-of-frame
        /// coroutines, then the objects destroyed during the frame are taken out.
        /// </summary>
        public static void RunFrame()
        {
            List<MonoBehaviour> behaviours = Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (Runs(mb) && !mb.started)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (Runs(mb) && mb.started)
                    Send(mb, "Update");
            }
            Resume(ref nextFrame);
            // Trigger contacts come after Update and the frame's coroutines here, while Unity
            // sends them in its physics step, before Update.
            Triggers();
            Resume(ref endOfFrame);
            FlushDestroyed();
            Time.frameCount++;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return mb.enabled && mb.gameObject.activeInHierarchy;
        }

        static IEnumerable<GameObject> Active()
        {
            return roots.ToList().SelectMany(root => root.GetComponentsInChildren<Transform>(false)).Select(t => t.gameObject);
        }

        /// <summary>
        /// Two enabled box colliders on active objects whose world boxes start to overlap send
        /// OnTriggerEnter to the scripts of both objects; a pair that stays overlapped sends
        /// nothing more.
        /// </summary>
        static void Triggers()
        {
            // Unlike Unity, no Rigidbody and no isTrigger collider are needed for a contact, only
            // box colliders count, and OnTriggerStay and OnTriggerExit are never sent.
            List<(BoxCollider box, Num.Vector3 min, Num.Vector3 max)> boxes = new List<(BoxCollider, Num.Vector3, Num.Vector3)>();
            foreach (GameObject go in Active())
            {
                foreach (BoxCollider box in go.components.OfType<BoxCollider>())
                {
                    if (!box.enabled)
                        continue;
                    Num.Vector3 centre = Num.Vector3.Transform(box.center.N, go.transform.World);
                    // The box stays aligned with the world axes: rotation is ignored and only
                    // scale sizes it, unlike Unity, which overlaps oriented boxes.
                    Num.Vector3 half = Num.Vector3.Abs(box.size.N * go.transform.LossyScale) / 2f;
                    boxes.Add((box, centre - half, centre + half));
                }
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    if (a.min.X < b.max.X && b.min.X < a.max.X && a.min.Y < b.max.Y && b.min.Y < a.max.Y && a.min.Z < b.max.Z && b.min.Z < a.max.Z)
                    {
                        (Collider, Collider) pair = a.box.id < b.box.id ? (a.box, b.box) : (b.box, a.box);
                        now.Add(pair);
                        if (!touching.Contains(pair))
                            entered.Add(pair);
                    }
                }
            }
            touching = now;
            foreach ((Collider first, Collider second) in entered)
            {
                SendTrigger(first.gameObject, second);
                SendTrigger(second.gameObject, first);
            }
        }

        static void SendTrigger(GameObject go, Collider other)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                Send(mb, "OnTriggerEnter", other);
        }

        /// <summary>
        /// A finger on the object: pointer down, then up, then click, each to every handler on it
        /// that is still active and enabled.
        /// </summary>
        public static void Tap(GameObject go)
        {
            PointerEventData data = new PointerEventData();
            foreach (IPointerDownHandler handler in Handlers<IPointerDownHandler>(go))
                Call(() => handler.OnPointerDown(data), handler.GetType().Name + ".OnPointerDown");
            foreach (IPointerUpHandler handler in Handlers<IPointerUpHandler>(go))
                Call(() => handler.OnPointerUp(data), handler.GetType().Name + ".OnPointerUp");
            foreach (IPointerClickHandler handler in Handlers<IPointerClickHandler>(go))
                Call(() => handler.OnPointerClick(data), handler.GetType().Name + ".OnPointerClick");
        }

        static List<T> Handlers<T>(GameObject go)
        {
            if (!go.activeInHierarchy)
                return new List<T>();
            // Only handlers on the tapped object itself get the events, unlike Unity's event
            // system, which passes a press and a click up to the nearest parent that handles them.
            return go.components.Where(c => !(c is Behaviour b) || b.enabled).OfType<T>().ToList();
        }
    }
}
