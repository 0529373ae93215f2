// Stand-in for Unity's engine (not Unity itself): objects, their components and the scene that holds them.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object with its components and their field values; a field that points at the
        // original or at one of its components points at the copy's. The copy is active and in the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            // Unity's copy keeps the original's active state; this one is active even from a
            // prefab.
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components.Skip(1))
            {
                Component added = (Component)Activator.CreateInstance(component.GetType());
                added.gameObject = copy;
                copy.components.Add(added);
            }
            for (int i = 1; i < source.components.Count; i++)
            {
                for (Type type = source.components[i].GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Unity copies only serialized fields; here private fields are copied too,
                    // readonly ones not.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(field => !field.IsInitOnly))
                    {
                        object value = field.GetValue(source.components[i]);
                        if (value == (object)source)
                        {
                            value = copy;
                        }
                        else if (value is Component component && component.gameObject == source)
                        {
                            value = copy.components[source.components.IndexOf(component)];
                        }
                        field.SetValue(copy.components[i], value);
                    }
                }
            }
            return (T)(Object)copy;
        }

        // Takes the object, and what is parented under it, out of the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            PlayerLoop.destroyed.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // An inactive object is neither found nor run: that is how a host holds a prefab.
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.scene.Where(found => found.activeSelf && found.tag == tag).ToArray();
        }

        // Calls that method, private ones too, on each MonoBehaviour of the object.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // Unity logs an error by default where no receiver exists; here nothing happens.
                PlayerLoop.Call(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }
}
