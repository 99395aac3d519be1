// Stand-in for Save Game Free (BayatGames.SaveGameFree.SaveGame): each identifier is kept as JSON in a
// file under Application.persistentDataPath.
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        static string PathOf(string identifier)
        {
            return Path.Combine(Application.persistentDataPath, identifier + ".json");
        }

        public static void Save<T>(string identifier, T obj)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(PathOf(identifier), JsonSerializer.Serialize(obj));
        }

        /// <summary>
        /// Answers defaultValue for an identifier never saved.
        /// </summary>
        public static T Load<T>(string identifier, T defaultValue)
        {
            string path = PathOf(identifier);
            return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : defaultValue;
        }
    }
}
