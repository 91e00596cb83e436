// Stand-in for the Unity engine (not Unity itself): a plain scene of named GameObjects holding
// components, with only the members the project's script and its host example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public sealed class GameObject
    {
        private static readonly List<GameObject> s_scene = new List<GameObject>();

        private readonly List<Component> m_components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            lock (s_scene) s_scene.Add(this);
        }

        public string name { get; set; }

        /// <summary>
        /// The first GameObject in the scene with this name, or null when there is none.
        /// </summary>
        public static GameObject Find(string name)
        {
            lock (s_scene) return s_scene.Find(gameObject => gameObject.name == name);
        }

        /// <summary>
        /// The first component of type T on this GameObject, or null when it has none.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in m_components)
            {
                if (component is T found) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }
}
