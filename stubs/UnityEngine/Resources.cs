// Stand-in for UnityEngine.Resources: text files shipped in Resources/ beside the assembly, and prefabs the host registers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();

        // Host only: makes go a prefab asset (its components don't run) that Load finds under path.
        public static void AddPrefab(string path, GameObject go)
        {
            go.m_isAsset = true;
            s_prefabs[path] = go;
        }

        public static Object Load(string path, Type type)
        {
            GameObject prefab;
            if (type == typeof(GameObject))
            {
                return s_prefabs.TryGetValue(path, out prefab) ? prefab : null;
            }
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            TextAsset asset = new TextAsset();
            asset.name = Path.GetFileName(path);
            asset.text = File.ReadAllText(files[0]);
            return asset;
        }
    }
}
