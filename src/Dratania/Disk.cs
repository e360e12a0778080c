/*
 * Load overwrites an existing object's fields from its file and leaves the object as it is when
 * there is no file. Save creates the folder, then replaces the whole file.
 */
using System.IO;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// Keeps each model as JSON in a file of its own under the persistent data path.
    /// </summary>
    public static class Disk
    {
        public static bool ShowLogs;

        public static void Load<T>(string name, ref T model)
        {
            var path = GetPath(name);
            if (!File.Exists(path))
            {
                return;
            }

            // FromJsonOverwrite changes only fields present in the JSON; the others keep their
            // current values.
            JsonUtility.FromJsonOverwrite(File.ReadAllText(path), model);
            if (ShowLogs)
            {
                Debug.Log("[Disk] Loaded " + path);
            }
        }

        public static void Save(object model, string name)
        {
            var path = GetPath(name);
            // Creating a folder that already exists does nothing, so this is run on every save.
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(path, JsonUtility.ToJson(model));
            if (ShowLogs)
            {
                Debug.Log("[Disk] Saved " + path);
            }
        }

        private static string GetPath(string name)
        {
            // Example: the name abc maps to abc.json inside the persistent data folder.
            return Path.Combine(Application.persistentDataPath, name + ".json");
        }
    }
}
