// Part of the stand-in for the Unity engine: JsonUtility (fields in, fields out) over System.Text.Json.
using System;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>
        /// Also handles public properties and skips private [SerializeField] fields, unlike Unity.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
        public static object FromJson(string json, Type type) { return JsonSerializer.Deserialize(json, type, options); }
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint });
        }
    }
}
