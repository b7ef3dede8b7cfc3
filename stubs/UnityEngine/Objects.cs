// Stand-in for the Unity engine's scene objects: UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform. Unity does not run here; these classes hold the state the
// game's scripts read and write, and StandIn.Host runs their life cycle the way Unity orders it.
using System.Collections;
using System.Collections.Generic;
using StandIn;
using Num = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Scene objects are plain C# objects that StandIn.Host registers, clones and destroys; unlike
    /// Unity's Instantiate, which also accepts a component, Instantiate here casts its argument to
    /// GameObject, so passing a component throws InvalidCastException.
    /// </summary>
    public class Object
    {
        static int made;
        public string name;
        internal bool destroyed;
        internal readonly int id = ++made;

        // As in Unity, an object that has been destroyed compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        public static Object Instantiate(Object original)
        {
            return Host.Clone((GameObject)original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool removed;
        // activeInHierarchy as the life cycle last saw it.
        internal bool activeState;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.Register(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !removed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // A destroyed object is silently ignored here, whereas Unity throws
            // MissingReferenceException when a destroyed GameObject is used.
            if (active == value || destroyed)
                return;
            active = value;
            Host.Refresh(this);
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Host.Added(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// The object itself first, then its children depth-first.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
            {
                if (c is T t)
                    found.Add(t);
            }
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, includeInactive, found);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so changing it runs no code; Unity calls OnEnable or OnDisable on an
        /// active MonoBehaviour when it changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Num.Vector3 localPos;
        internal Num.Quaternion localRot = Num.Quaternion.Identity;
        internal Num.Vector3 localScl = Num.Vector3.One;

        public Vector3 localPosition
        {
            get { return Vector3.From(localPos); }
            set { localPos = value.N; }
        }

        public Quaternion localRotation
        {
            get { return new Quaternion(localRot.X, localRot.Y, localRot.Z, localRot.W); }
            set { localRot = new Num.Quaternion(value.x, value.y, value.z, value.w); }
        }

        public Vector3 localScale
        {
            get { return Vector3.From(localScl); }
            set { localScl = value.N; }
        }

        /// <summary>
        /// Setting it keeps the local position, rotation and scale.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            // Unity's setter instead keeps the world position, rotation and scale and recomputes
            // the local ones.
            set
            {
                Transform old = parentTransform;
                parentTransform = value;
                Host.Reparent(this, old);
            }
        }

        internal Num.Matrix4x4 World
        {
            get
            {
                Num.Matrix4x4 local = Num.Matrix4x4.CreateScale(localScl) * Num.Matrix4x4.CreateFromQuaternion(localRot) * Num.Matrix4x4.CreateTranslation(localPos);
                return parentTransform is null ? local : local * parentTransform.World;
            }
        }

        Num.Quaternion WorldRotation
        {
            get { return parentTransform is null ? localRot : Num.Quaternion.Concatenate(localRot, parentTransform.WorldRotation); }
        }

        internal Num.Vector3 LossyScale
        {
            get { return parentTransform is null ? localScl : localScl * parentTransform.LossyScale; }
        }

        public Vector3 position
        {
            get { return Vector3.From(World.Translation); }
            set
            {
                if (parentTransform is null)
                {
                    localPos = value.N;
                    return;
                }
                Num.Matrix4x4.Invert(parentTransform.World, out Num.Matrix4x4 toLocal);
                localPos = Num.Vector3.Transform(value.N, toLocal);
            }
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position = Vector3.From(World.Translation + Num.Vector3.Transform(new Num.Vector3(x, y, z), WorldRotation));
        }

        /// <summary>
        /// Turns about the object's own axes by Euler angles in degrees, z first, then x, then y.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            const float toRad = (float)(System.Math.PI / 180.0);
            localRot = localRot * Num.Quaternion.CreateFromYawPitchRoll(y * toRad, x * toRad, z * toRad);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }
    }
}
