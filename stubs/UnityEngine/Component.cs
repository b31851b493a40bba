// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour: the parts of an object
// that the game's scripts derive from, with the engine's old shortcuts (animation, rigidbody, ...).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        /// <summary>The engine's old shortcut for the active state of the whole object.</summary>
        public bool active
        {
            get { return m_gameObject.activeInHierarchy; }
            set { m_gameObject.SetActive(value); }
        }

        public Animation animation { get { return m_gameObject.animation; } }
        public Collider collider { get { return m_gameObject.collider; } }
        public Renderer renderer { get { return m_gameObject.renderer; } }
        public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }

        public T GetComponent<T>() where T : class { return m_gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return m_gameObject.GetComponentsInChildren<T>(); }

        /// <summary>
        /// Neither overload needs a receiver, because both end up with DontRequireReceiver. Unity's
        /// default is RequireReceiver, which logs an error when no script up the chain has the
        /// method.
        /// </summary>
        public void SendMessageUpwards(string methodName) { m_gameObject.SendMessageUpwards(methodName, Runtime.NoArgument); }
        public void SendMessageUpwards(string methodName, object value) { m_gameObject.SendMessageUpwards(methodName, value); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            m_gameObject.SendMessageUpwards(methodName, Runtime.NoArgument, options);
        }
    }

    public class Behaviour : Component
    {
        bool m_bEnabled = true;

        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value) return;
                m_bEnabled = value;
                // Setting enabled back to true calls no OnEnable here. Unity calls OnEnable when a
                // behaviour on an active object is enabled.
                if (!value && this is MonoBehaviour mb && gameObject.activeInHierarchy) Runtime.Invoke(mb, "OnDisable", Runtime.NoArgument, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_bAwoken;
        internal bool m_bStarted;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Runtime.StartCoroutine(this, routine);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal object m_wait;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
