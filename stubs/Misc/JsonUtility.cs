// Stand-in for UnityEngine.JsonUtility (not the Unity engine's type): the engine's field rules on System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Serializes public and [SerializeField] instance fields (not [NonSerialized]); nested values must be
    /// [Serializable] classes or structs, arrays or List&lt;T&gt;. Enums are numbers; UnityEngine.Object
    /// references are skipped. As in the engine, null strings, arrays and nested objects are written empty.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) { return obj == null ? "" : ToNode(obj, obj.GetType()).ToJsonString(Options); }

        static readonly System.Text.Json.JsonSerializerOptions Options =
            new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static T FromJson<T>(string json) { return (T)FromNode(JsonNode.Parse(json), typeof(T), null); }

        /// <summary>The fields the engine serializes for type t, or for a nested value type only if [Serializable].</summary>
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && Supported(f.FieldType))
                        yield return f;
        }

        static Type Element(Type t) { return t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null; }

        static bool Supported(Type t)
        {
            Type e = Element(t);
            if (e != null) return Element(e) == null && Supported(e);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) ||
                (t.IsDefined(typeof(SerializableAttribute)) && !typeof(Object).IsAssignableFrom(t) && !t.IsGenericTypeDefinition);
        }

        static JsonNode ToNode(object v, Type t)
        {
            if (t == typeof(string)) return JsonValue.Create((string)v ?? "");
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt64(v));
            if (t == typeof(bool)) return JsonValue.Create((bool)v);
            if (t.IsPrimitive) return JsonNode.Parse(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Replace("E", "e"));
            Type e = Element(t);
            if (e != null)
            {
                var arr = new JsonArray();
                if (v != null) foreach (object item in (IEnumerable)v) arr.Add(ToNode(item, e));
                return arr;
            }
            if (v == null) v = Activator.CreateInstance(t);
            var o = new JsonObject();
            foreach (FieldInfo f in Fields(t)) o[f.Name] = ToNode(f.GetValue(v), f.FieldType);
            return o;
        }

        /// <summary>Reads node as type t; for objects, fields missing from the JSON keep the value in into (or their initialiser).</summary>
        static object FromNode(JsonNode n, Type t, object into)
        {
            if (n == null) return into;
            if (t == typeof(string)) return n.GetValue<string>();
            if (t.IsEnum) return Enum.ToObject(t, n.GetValue<long>());
            if (t.IsPrimitive) return t == typeof(bool) ? n.GetValue<bool>() : Convert.ChangeType(n.GetValue<double>(), t);
            Type e = Element(t);
            if (e != null)
            {
                var items = (JsonArray)n;
                Array arr = Array.CreateInstance(e, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(FromNode(items[i], e, null), i);
                if (t.IsArray) return arr;
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in arr) list.Add(item);
                return list;
            }
            object o = into ?? Activator.CreateInstance(t);
            var obj = (JsonObject)n;
            foreach (FieldInfo f in Fields(t))
                if (obj.TryGetPropertyValue(f.Name, out JsonNode child)) f.SetValue(o, FromNode(child, f.FieldType, f.GetValue(o)));
            return o;
        }
    }
}
