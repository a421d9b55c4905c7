// Stand-in for UnityEngine.Object: names, Instantiate, Destroy, DontDestroyOnLoad and
// FindObjectOfType. A destroyed object compares equal to null, as in Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;

        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool tANull = (object)a == null || a.mDestroyed;
            bool tBNull = (object)b == null || b.mDestroyed;
            if (tANull || tBNull)
            {
                return tANull && tBNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)CloneOf(original, parent)[original];
        }

        /// <summary>
        /// The rotation argument is ignored, unlike Unity, which gives the clone that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            Dictionary<Object, Object> tMap = CloneOf(original, parent);
            ((GameObject)tMap[GameObjectOf(original)]).transform.position = position;
            return (T)tMap[original];
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.AddDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.Keep(RootOf(target));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject tObject in Engine.ActiveObjects())
            {
                T tFound = tObject.GetComponent<T>();
                if ((object)tFound != null)
                {
                    return tFound;
                }
            }
            return null;
        }

        internal static GameObject RootOf(Object obj)
        {
            Transform tTop = GameObjectOf(obj).transform;
            while ((object)tTop.mParent != null)
            {
                tTop = tTop.mParent;
            }
            return tTop.gameObject;
        }

        private static GameObject GameObjectOf(Object obj)
        {
            return obj is Component tComponent ? tComponent.gameObject : (GameObject)obj;
        }

        // Copies the whole hierarchy of the original's game object under the parent; the map leads
        // from each original object and component to its clone.
        private static Dictionary<Object, Object> CloneOf(Object original, Transform parent)
        {
            Dictionary<Object, Object> tMap = new Dictionary<Object, Object>();
            GameObject tSource = GameObjectOf(original);
            GameObject tClone = CloneTree(tSource, tMap);
            tClone.name = tSource.name + "(Clone)";
            tClone.transform.parent = parent;
            foreach (KeyValuePair<Object, Object> tPair in tMap)
            {
                if (tPair.Key is Component && !(tPair.Key is Transform))
                {
                    CopyFields(tPair.Key, tPair.Value, tMap);
                }
            }
            return tMap;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject tClone = new GameObject(source.name);
            tClone.tag = source.tag;
            tClone.SetActive(source.activeSelf);
            tClone.transform.localPosition = source.transform.localPosition;
            map[source] = tClone;
            map[source.transform] = tClone.transform;
            foreach (Component tComponent in source.mComponents)
            {
                if (!(tComponent is Transform))
                {
                    map[tComponent] = tClone.AddComponent(tComponent.GetType());
                }
            }
            foreach (Transform tChild in source.transform.mChildren)
            {
                CloneTree(tChild.gameObject, map).transform.parent = tClone.transform;
            }
            return tClone;
        }

        /// <summary>
        /// Copies every instance field declared below MonoBehaviour or Component, public or
        /// private, whether or not it is serialized, unlike Unity, which copies only serialized
        /// fields.
        /// </summary>
        private static void CopyFields(Object source, Object clone, Dictionary<Object, Object> map)
        {
            for (System.Type tType = source.GetType(); tType != typeof(MonoBehaviour) && tType != typeof(Component); tType = tType.BaseType)
            {
                foreach (System.Reflection.FieldInfo tField in tType.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    tField.SetValue(clone, MapValue(tField.GetValue(source), map));
                }
            }
        }

        // A reference into the original's hierarchy points to the clone's counterpart; arrays and
        // lists are copied.
        private static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object tObject && map.TryGetValue(tObject, out Object tMapped))
            {
                return tMapped;
            }
            if (value is System.Array tArray)
            {
                System.Array tCopy = System.Array.CreateInstance(tArray.GetType().GetElementType(), tArray.Length);
                for (int i = 0; i < tArray.Length; i++)
                {
                    tCopy.SetValue(MapValue(tArray.GetValue(i), map), i);
                }
                return tCopy;
            }
            if (value is IList tList && value.GetType().IsGenericType)
            {
                IList tCopy = (IList)System.Activator.CreateInstance(value.GetType());
                foreach (object tItem in tList)
                {
                    tCopy.Add(MapValue(tItem, map));
                }
                return tCopy;
            }
            // Any other reference, such as an instance of a plain class, stays shared with the
            // original, unlike Unity, which gives the clone its own copy of a serializable class
            // value.
            return value;
        }
    }
}
