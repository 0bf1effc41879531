// Stand-in for UnityEngine.Resources: art is not shipped, so each path gives a blank placeholder named after its last part.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>A Material for a path under a Materials folder, else a GameObject.</summary>
        public static Object Load(string path)
        {
            return path.Contains("Materials") ? (Object)Load<Material>(path) : Load<GameObject>(path);
        }

        /// <summary>One placeholder a path: a Material when T is Material, else an inactive GameObject.</summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (!loaded.TryGetValue(path, out asset) || !asset)
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                asset = typeof(T) == typeof(Material) ? new Material { name = name } : (Object)Placeholder(name);
                loaded[path] = asset;
            }
            return asset as T;
        }

        internal static GameObject Placeholder(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }
    }
}
