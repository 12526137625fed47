//Stand-in for the Unity engine: the assets that the host registers by path, and level loading
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();

        //Host: a prefab, a sprite, or the sprites of a sheet
        public static void Register(string path, params Object[] objects)
        {
            assets[path] = objects;
        }

        public static Object Load(string path)
        {
            return LoadAll<Object>(path).FirstOrDefault();
        }

        public static T Load<T>(string path) where T : Object
        {
            return LoadAll<T>(path).FirstOrDefault();
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] objects;
            assets.TryGetValue(path, out objects);
            return (objects ?? new Object[0]).OfType<T>().ToArray();
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public static class Application
    {
        //At the end of the frame
        public static void LoadLevel(string name)
        {
            // An unknown name throws at the frame's end here; Unity logs an error.
            Engine.LoadLevel(name);
        }
    }
}
