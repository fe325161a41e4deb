//Plain stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { }

    public class Renderer : Component { }

    public class Material : Object { }

    public class Mesh : Object { }

    public class Sprite : Object
    {
        public Color[,] pixels;
    }

    public struct Color
    {
        /// <summary>
        /// No alpha channel, unlike Unity's Color, which also has a.
        /// </summary>
        public float r, g, b;

        public Color(float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);
    }

    //holds its children's components too.
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            //as the engine does: this starts a plug-in.
            typeof(T).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
            return component;
        }

        public T[] GetComponentsInChildren<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => components.OfType<T>().FirstOrDefault();
    }

    //the placeholder bundle lists its assets' paths, one per line.
    public class AssetBundle
    {
        private string[] paths;

        public static AssetBundle LoadFromStream(Stream stream) => new AssetBundle
        {
            paths = new StreamReader(stream).ReadToEnd().Split('\r', '\n'),
        };

        public Object LoadAsset(string name, Type type)
        {
            if (!paths.Contains(name))
            {
                return null;
            }
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Gives null for every path until a provider wraps it, whereas Unity's Resources.Load
        /// reads assets from Resources folders.
        /// </summary>
        public static Func<string, Type, Object> Loader = (path, type) => null;

        public static T Load<T>(string path) where T : Object => (T)Loader(path, typeof(T));
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}
