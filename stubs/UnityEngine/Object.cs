// Stand-in for the Unity engine's UnityEngine.Object: names, the "destroyed object tests false" rule,
// Destroy and Instantiate (a copy of the template's hierarchy and its components' serialized fields,
// with references inside the copy pointing into the copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_name;
        internal bool m_bDestroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_bDestroyed; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives the bare name, while Unity's ToString adds the type in parentheses, as in "Player
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            // Outside a frame this stub processes the queue at once, so the object is gone before
            // Destroy returns; Unity always delays destruction until after the current Update
            // loop.
            Runtime.QueueDestroy(obj);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component src && !(src is Transform))
                {
                    CopyFields(src, (Component)pair.Value, map);
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Runtime.AddRoot(copy);
            Runtime.Awaken(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false);
            map[source] = go;
            go.tag = source.tag;
            go.m_bActiveSelf = source.m_bActiveSelf;
            go.transform.m_localPosition = source.transform.m_localPosition;
            go.transform.m_localRotation = source.transform.m_localRotation;
            go.transform.m_localScale = source.transform.m_localScale;
            map[source.transform] = go.transform;
            if (parent != null) go.transform.SetParentInternal(parent);
            foreach (var c in source.m_lstComponents)
            {
                if (c is Transform) continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.m_lstChildren)
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        // Engine components keep all their state; the game's scripts copy what the engine would
        // serialize: public fields, but not [NonSerialized] ones or delegates.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool engineType = src.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    // Non-public fields of the game's scripts are skipped here even when marked
                    // [SerializeField], whereas Unity copies those too.
                    if (!engineType && !f.IsPublic) continue;
                    if (!engineType && typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object value;
                    if (CloneValue(f.GetValue(src), map, engineType, out value)) f.SetValue(dst, value);
                }
            }
        }

        static bool CloneValue(object value, Dictionary<Object, Object> map, bool engineType, out object result)
        {
            result = value;
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return true;
            if (value is Object o)
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped)) result = mapped;
                return true;
            }
            if (value is Array arr)
            {
                var copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object v;
                    if (CloneValue(arr.GetValue(i), map, engineType, out v)) copy.SetValue(v, i);
                }
                result = copy;
                return true;
            }
            // Dictionaries are copied entry by entry, with the keys and values shared. Unity does
            // not serialize dictionaries, so its clone keeps whatever the script's own
            // initialisation gave.
            if (value is IDictionary dict)
            {
                var copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry e in dict) copy[e.Key] = e.Value;
                result = copy;
                return true;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    object v;
                    CloneValue(item, map, engineType, out v);
                    copy.Add(v);
                }
                result = copy;
                return true;
            }
            Type type = value.GetType();
            if (type.IsValueType) return true;
            if (engineType || type.IsSerializable)
            {
                object copy = Activator.CreateInstance(type, true);
                // Every instance field of a nested [Serializable] object is copied, private and
                // [NonSerialized] ones included, whereas Unity copies only the fields it
                // serializes.
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object v;
                    if (CloneValue(f.GetValue(value), map, engineType, out v)) f.SetValue(copy, v);
                }
                result = copy;
                return true;
            }
            return false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
