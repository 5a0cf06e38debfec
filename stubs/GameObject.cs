// Stand-in for UnityEngine.GameObject: an object of the scene with its components, tag and
// active state. A new one joins the running scene, as in Unity.
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Add(this);
        }

        public Transform transform { get; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// This stub runs no Awake inside the call, unlike Unity, which awakes a new component of
        /// an active object before AddComponent returns.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        public void SendMessage(string methodName)
        {
            Engine.Send(this, methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.Send(this, methodName, value);
        }

        /// <summary>
        /// Finds active objects only, as Unity does.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag just gives null in this stub, unlike Unity, which throws a
            // UnityException.
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }
    }
}
