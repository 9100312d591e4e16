// Stand-in for Unity's engine: JsonUtility on System.Text.Json under Unity's rule, text assets and
// Resources read from Assets/Resources as the editor does.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityFields } }
        };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        // Public fields and [SerializeField] private ones, no properties; an object is made even
        // without a parameterless constructor.
        private static void UnityFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            var type = info.Type;
            info.CreateObject = type.GetConstructor(System.Type.EmptyTypes) != null
                ? () => System.Activator.CreateInstance(type)
                : () => RuntimeHelpers.GetUninitializedObject(type);
            info.Properties.Clear();
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                {
                    var property = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                    property.Get = field.GetValue;
                    property.Set = field.SetValue;
                    info.Properties.Add(property);
                }
            }
        }
    }

    public class TextAsset
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
    }

    public static class Resources
    {
        private const string folder = "Assets/Resources";

        public static T Load<T>(string path) where T : class
        {
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset(File.ReadAllBytes(file)) as T;
        }
    }
}
