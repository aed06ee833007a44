// Stand-in for the Unity engine: Resources, loading assets from the client's Resources folder.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] TextExtensions = { ".json", ".txt", ".bytes", ".xml" };

        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// A file "&lt;path&gt;.json|.txt|.bytes|.xml" under EngineLoop.ResourcesPath is a TextAsset. Any
        /// other path is art the stand-in does not have: a blank prefab (a GameObject template outside the
        /// scene, with only its Transform) named after the path's last part. The same path gives the same
        /// object.
        /// </summary>
        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Object asset))
            {
                string name = Path.GetFileName(path);
                foreach (string extension in TextExtensions)
                {
                    string file = Path.Combine(EngineLoop.ResourcesPath, path + extension);
                    if (File.Exists(file))
                    {
                        asset = new TextAsset(File.ReadAllText(file)) { name = name };
                        break;
                    }
                }
                asset = asset ?? new GameObject(name, true);
                loaded[path] = asset;
            }
            return asset;
        }

        internal static void Clear()
        {
            loaded.Clear();
        }
    }
}
