// Stand-in for the Unity engine's UnityEngine.GameObject: an object in the scene tree with its
// components, found by path among active objects, and messages sent to its scripts by method name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_lstComponents = new List<Component>();
        internal bool m_bActiveSelf = true;
        Transform m_transform;

        /// <summary>
        /// Any string is accepted as a tag. Unity throws when the tag is not defined in its tag
        /// manager.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            m_transform = new Transform();
            Attach(m_transform);
            if (addToScene) Runtime.AddRoot(this);
        }

        internal void Attach(Component c)
        {
            c.m_gameObject = this;
            m_lstComponents.Add(c);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }

        /// <summary>Whether this object and all its parents are active (engine: activeInHierarchy).</summary>
        public bool activeInHierarchy
        {
            get { return m_bActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool activeSelf { get { return m_bActiveSelf; } }

        public void SetActive(bool value)
        {
            if (m_bActiveSelf == value) return;
            if (!value)
            {
                if (activeInHierarchy) Runtime.Disable(this);
                m_bActiveSelf = false;
            }
            else
            {
                m_bActiveSelf = true;
                if (activeInHierarchy) Runtime.Awaken(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) Runtime.Awaken(this);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in m_lstComponents)
            {
                if (c is T t && c) return t;
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.m_lstChildren)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var list = new List<T>();
            Collect(list, false);
            return list.ToArray();
        }

        internal void Collect<T>(List<T> list, bool includeInactive) where T : class
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in m_lstComponents)
            {
                if (c is T t && c) list.Add(t);
            }
            foreach (var child in transform.m_lstChildren.ToArray())
            {
                child.gameObject.Collect(list, includeInactive);
            }
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        /// <summary>
        /// A method that no script has goes unreported here. Unity's SendMessage defaults to
        /// RequireReceiver and logs an error in that case.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (var c in m_lstComponents.ToArray())
            {
                if (c is MonoBehaviour mb && mb) Runtime.Invoke(mb, methodName, value, true);
            }
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            SendMessageUpwards(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        internal void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (var c in t.gameObject.m_lstComponents.ToArray())
                {
                    if (c is MonoBehaviour mb && mb) received |= Runtime.Invoke(mb, methodName, value, true);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Only the name-only overload exists, and a missing receiver is never reported. Unity's
        /// BroadcastMessage also takes a value and options, and defaults to RequireReceiver.
        /// </summary>
        public void BroadcastMessage(string methodName)
        {
            var list = new List<MonoBehaviour>();
            Collect(list, false);
            foreach (var mb in list)
            {
                Runtime.Invoke(mb, methodName, Runtime.NoArgument, false);
            }
        }

        /// <summary>
        /// Finds an active object by name, or by a path of names ("Parent/Child"); a path that
        /// starts with '/' begins at a root object.
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (var go in Runtime.AllObjects(false))
            {
                if (go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i > 0 && t.parent != null && t.parent.gameObject.name == parts[i - 1])
                {
                    t = t.parent;
                    i--;
                }
                if (i == 0 && (!rooted || t.parent == null)) return go;
            }
            return null;
        }
    }
}
