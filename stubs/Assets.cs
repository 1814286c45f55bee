// Stand-in for the engine's asset loading and JSON (AssetBundle, Resources, JsonUtility), not the real
// engine. A bundle file here is plain JSON: { "TypeName": { "asset name": { field: value } } }; a
// sprite or texture field names its art, made as a blank placeholder whose texture has the same name.
// JsonUtility hands on to Newtonsoft.Json over public fields only, calling no constructor with arguments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, (Type type, JObject fields)> assets = new Dictionary<string, (Type, JObject)>();
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        AssetBundle(string path)
        {
            foreach (var group in JObject.Parse(File.ReadAllText(path)).Properties())
            {
                Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(group.Name)).FirstOrDefault(t => t != null)
                    ?? throw new InvalidDataException($"{path}: no asset type {group.Name}");
                foreach (var asset in ((JObject)group.Value).Properties()) assets[asset.Name] = (type, (JObject)asset.Value);
            }
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (File.Exists(path)) return new AssetBundle(path) { name = Path.GetFileName(path) };
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }

        /// <summary>The same object each time for this loaded bundle; null when absent.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (!loaded.TryGetValue(name, out Object asset) && assets.TryGetValue(name, out var entry))
                loaded[name] = asset = Make(entry.type, name, entry.fields);
            return asset as T;
        }

        /// <summary>Assets already loaded stay usable.</summary>
        public void Unload(bool unloadAllLoadedObjects) { }

        static Object Make(Type type, string name, JObject fields)
        {
            if (type == typeof(Sprite)) return Art.Sprite(name);
            if (typeof(Texture).IsAssignableFrom(type)) return Art.Texture(name);
            ScriptableObject asset = ScriptableObject.CreateInstance(type);
            asset.name = name;
            using (JsonReader reader = fields.CreateReader()) JsonSerializer.Create(JsonUtility.settings).Populate(reader, asset);
            return asset;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, AssetBundle> folders = new Dictionary<string, AssetBundle>();

        public static Object Load(string path) => Load<Object>(path);

        /// <summary>Reads the shipped Resources folder: "A/B/name" is asset name of the bundle file Resources/A/B.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!folders.TryGetValue(file, out AssetBundle bundle))
                folders[file] = bundle = File.Exists(file) ? AssetBundle.LoadFromFile(file) : null;
            return bundle?.LoadAsset<T>(Path.GetFileName(path));
        }

        internal static void Clear() => folders.Clear();
    }

    /// <summary>Blank placeholder art, one per name.</summary>
    static class Art
    {
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
        static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        internal static Sprite Sprite(string name)
        {
            if (!sprites.TryGetValue(name, out Sprite sprite)) sprites[name] = sprite = new Sprite { name = name, texture = Texture(name) };
            return sprite;
        }

        internal static Texture2D Texture(string name)
        {
            if (!textures.TryGetValue(name, out Texture2D texture)) textures[name] = texture = new Texture2D { name = name };
            return texture;
        }

        internal static void Clear() { sprites.Clear(); textures.Clear(); }
    }

    public static class JsonUtility
    {
        internal static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new ArtByName() },
        };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);

        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                objectType.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (objectType.GetConstructor(Type.EmptyTypes) == null)
                {
                    contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                    contract.DefaultCreatorNonPublic = false;
                }
                return contract;
            }
        }

        class ArtByName : JsonConverter
        {
            public override bool CanConvert(Type objectType) => objectType == typeof(Sprite) || typeof(Texture).IsAssignableFrom(objectType);

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                string name = (string)reader.Value;
                return objectType == typeof(Sprite) ? Art.Sprite(name) : Art.Texture(name);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
                writer.WriteValue(((Object)value)?.name);
        }
    }
}
