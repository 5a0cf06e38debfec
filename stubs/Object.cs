// Stand-in for UnityEngine.Object, the engine's base class. Unity is not rebuilt here: this keeps
// the members the scripts call, Unity's rule that a destroyed object equals null, and the copying
// of prefabs by Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// Copies the object with its children and components into the scene; references inside
        /// the copy to its own parts point to the copy's parts.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, copies);
            foreach (Component part in copies.Values.OfType<Component>())
            {
                Relink(part, copies);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awaken();
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component part in source.components.Where(part => !(part is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones too, and
                // shares lists and other reference values with the original, unlike Unity, which
                // copies only serialized fields and gives the copy its own lists.
                var twin = (Component)part.MemberwiseClone();
                twin.gameObject = copy;
                if (twin is MonoBehaviour script)
                {
                    script.awoken = false;
                    script.started = false;
                }
                copy.components.Add(twin);
                copies[part] = twin;
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        static void Relink(Component part, Dictionary<Object, Object> copies)
        {
            for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(part);
                    // Only single references and Object arrays are pointed at the copy's parts
                    // here; Unity also remaps references held in serialized lists.
                    if (value is Object reference && copies.TryGetValue(reference, out Object twin))
                    {
                        field.SetValue(part, twin);
                    }
                    else if (value is Object[] list)
                    {
                        var copy = (Object[])list.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy[i] is Object item && copies.TryGetValue(item, out Object itemTwin))
                            {
                                copy[i] = itemTwin;
                            }
                        }
                        field.SetValue(part, copy);
                    }
                }
            }
        }

        /// <summary>
        /// Takes effect at the end of the frame; a component is removed from its object, an object
        /// goes with its children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.Keep(target as GameObject ?? ((Component)target).gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// A destroyed object's Equals(null) gives false in this stub, unlike Unity, where it gives
        /// true as == does.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
