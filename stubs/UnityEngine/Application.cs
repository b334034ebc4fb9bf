// Stand-in for UnityEngine.Application: the editor platform and folders the host may set.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        // No scene files are written: the level-select UI comes from its prefab.
        public static void LoadLevelAdditiveAsync(string levelName)
        {
            Debug.Log("LoadLevelAdditiveAsync " + levelName);
        }
    }
}
