//Stand-in for the Unity engine: objects, components, game objects and transforms
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A GameObject enters Engine's live list when constructed, and AddComponent links each
    /// component back to it. Instantiate only calls a Prefab's builder, so a GameObject passed in
    /// throws an invalid cast, unlike Unity, which clones any object. Destroy likewise takes only
    /// game objects, where Unity also removes single components.
    /// </summary>
    public class Object
    {
        public string name;

        //Builds a new copy of a registered prefab
        public static Object Instantiate(Object original)
        {
            return ((Prefab)original).build();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation is ignored here; Unity applies it.
            GameObject clone = (GameObject)Instantiate(original);
            clone.transform.position = position;
            return clone;
        }

        //Takes effect at the end of the frame
        public static void Destroy(Object obj)
        {
            Engine.Destroy((GameObject)obj);
        }
    }

    //What the host registers in Resources for Instantiate to build
    public class Prefab : Object
    {
        internal Func<GameObject> build;

        public Prefab(Func<GameObject> build)
        {
            this.build = build;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        //A new game object is in the scene
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        //World position: the parent's position plus this one's offset
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        //Keeps the world position, as Unity does
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }
    }
}
