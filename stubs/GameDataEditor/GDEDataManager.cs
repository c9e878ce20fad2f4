// Stand-in for the runtime of the Game Data Editor plugin: IGDEData, GDEDataManager and
// DictionaryExtensions. Init parses the game-data TextAsset (plain JSON: item key to field
// dictionary) with Newtonsoft.Json; saved values go to PlayerPrefs under "<item>_<field>".
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary { get; private set; }

        /// <summary>
        /// The encrypted argument is ignored and the text is always parsed as plain JSON, whereas
        /// the plugin decrypts the data when the flag is set.
        /// </summary>
        public static bool Init(string dataFilePath, bool encrypted)
        {
            TextAsset data = Resources.Load(dataFilePath) as TextAsset;
            if (data == null) return false;
            DataDictionary = (Dictionary<string, object>)Plain(JToken.Parse(data.text));
            return true;
        }
        static object Plain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
                case JTokenType.Array:
                    return token.Select(Plain).ToList();
                default:
                    return ((JValue)token).Value;
            }
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object value = null;
            data = DataDictionary != null && DataDictionary.TryGetValue(key, out value) ? value as Dictionary<string, object> : null;
            return data != null;
        }

        public static void ResetToDefault(string itemName, string fieldName) { PlayerPrefs.DeleteKey(itemName + "_" + fieldName); }
        public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
        public static float GetFloat(string key, float defaultVal) { return PlayerPrefs.GetFloat(key, defaultVal); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.GetString(key, defaultVal); }
        public static void SetVector2(string key, Vector2 value)
        {
            PlayerPrefs.SetString(key, value.x.ToString(CultureInfo.InvariantCulture) + "," + value.y.ToString(CultureInfo.InvariantCulture));
        }
        public static Vector2 GetVector2(string key, Vector2 defaultVal)
        {
            if (!PlayerPrefs.HasKey(key)) return defaultVal;
            string[] xy = PlayerPrefs.GetString(key).Split(',');
            return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
        }
    }

    public static class DictionaryExtensions
    {
        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float result)
        {
            object value;
            bool found = dict.TryGetValue(key, out value) && value != null;
            result = found ? System.Convert.ToSingle(value, CultureInfo.InvariantCulture) : 0;
            return found;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result)
        {
            object value;
            bool found = dict.TryGetValue(key, out value);
            result = found ? value as string : null;
            return found;
        }

        /// <summary>A Vector2 is stored as {"x": .., "y": ..}.</summary>
        public static bool TryGetVector2(this Dictionary<string, object> dict, string key, out Vector2 result)
        {
            object value;
            var xy = dict.TryGetValue(key, out value) ? value as Dictionary<string, object> : null;
            float x = 0, y = 0;
            bool found = xy != null && xy.TryGetFloat("x", out x) && xy.TryGetFloat("y", out y);
            result = new Vector2(x, y);
            return found;
        }

        /// <summary>The value is either the item's own field dictionary or the key of another item.</summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T result) where T : IGDEData, new()
        {
            result = default(T);
            object value;
            if (!dict.TryGetValue(key, out value)) return false;
            return Load(value as string ?? key, value as Dictionary<string, object>, out result);
        }

        /// <summary>Each entry of the list is the key of an item.</summary>
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> result) where T : IGDEData, new()
        {
            result = new List<T>();
            object value;
            if (!dict.TryGetValue(key, out value) || !(value is List<object>)) return false;
            foreach (object item in (List<object>)value)
            {
                T data;
                if (Load(item as string, null, out data)) result.Add(data);
            }
            return true;
        }

        static bool Load<T>(string itemKey, Dictionary<string, object> fields, out T result) where T : IGDEData, new()
        {
            result = default(T);
            if (fields == null && (itemKey == null || !GDEDataManager.Get(itemKey, out fields))) return false;
            result = new T();
            result.LoadFromDict(itemKey, fields);
            return true;
        }
    }
}
