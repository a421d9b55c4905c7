// Stand-in for UnityEngine.GameObject: a named object in the loaded scene with a RectTransform,
// a tag, an active flag and components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> mComponents = new List<Component>();
        private bool mActive = true;

        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            Engine.AddRoot(this);
        }

        public Transform transform
        {
            get { return (Transform)mComponents[0]; }
        }

        public bool activeSelf
        {
            get { return mActive; }
        }

        public bool activeInHierarchy
        {
            get { return mActive && ((object)transform.mParent == null || transform.mParent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag, unlike Unity, where activating or deactivating also runs OnEnable or
        /// OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            mActive = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(System.Type type)
        {
            Component tComponent = (Component)System.Activator.CreateInstance(type, true);
            tComponent.mGameObject = this;
            mComponents.Add(tComponent);
            return tComponent;
        }

        public T GetComponent<T>()
        {
            foreach (Component tComponent in mComponents)
            {
                if (tComponent is T tFound)
                {
                    return tFound;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> tFound = new List<T>();
            foreach (Component tComponent in mComponents)
            {
                if (tComponent is T tOne)
                {
                    tFound.Add(tOne);
                }
            }
            return tFound.ToArray();
        }

        /// <summary>
        /// Searches this object and all its descendants depth first whatever their active flags,
        /// unlike Unity, which by default returns only components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T tFound = GetComponent<T>();
            for (int i = 0; tFound == null && i < transform.childCount; i++)
            {
                tFound = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return tFound;
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public string tag
        {
            get { return mGameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool mStarted;

        public void Invoke(string methodName, float time)
        {
            Engine.AddTimer(this, methodName, time);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.HasTimer(this, methodName);
        }
    }

    public class Transform : Component
    {
        internal Transform mParent;
        internal List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition;

        // Setting the parent keeps the local position.
        public Transform parent
        {
            get { return mParent; }
            set { Engine.SetParent(this, value); }
        }

        public Vector3 position
        {
            // Adds the parent's position without its rotation or scale, unlike Unity, which
            // applies the parent's rotation and scale.
            get { return (object)mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = (object)mParent == null ? value : value - mParent.position; }
        }

        public int childCount
        {
            get { return mChildren.Count; }
        }

        public Transform GetChild(int index)
        {
            return mChildren[index];
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
