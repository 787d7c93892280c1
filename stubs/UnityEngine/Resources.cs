// Stand-in for UnityEngine.Resources: prefabs that the scenes stand-in registered, text files from the
// Resources folder beside the program, and a blank placeholder named by its path for any other asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>Makes the object a prefab asset loaded by that path: out of the scene, never updated.</summary>
        public static void Register(string path, GameObject prefab)
        {
            foreach (var go in Tree(prefab))
            {
                go.isAsset = true;
                Player.objects.Remove(go);
            }
            prefabs[path] = prefab;
        }

        private static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(child => Tree(child.gameObject)));
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                GameObject prefab;
                return prefabs.TryGetValue(path, out prefab) ? prefab as T : null;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = path } as T;
            }
            var placeholder = (T)Activator.CreateInstance(typeof(T), true);
            placeholder.name = path;
            return placeholder;
        }
    }
}
