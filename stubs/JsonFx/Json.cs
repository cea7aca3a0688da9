// Stand-in for the JsonFx.Json library (JsonReader, JsonReaderSettings, JsonWriter; not served by any
// registry): the work is handed on to Newtonsoft.Json. Public fields and properties (also those with a
// non-public setter, as JsonFx sets them) are read; unknown members are ignored; malformed text throws.
// With TypeHintName set, an object's member of that name holds the name of the class to build
// ("InterShare", "Outer+Nested", "Ns.Type" or "Ns.Type, Assembly"), searched in the loaded assemblies;
// it must fit the declared type (a name that is not found is passed over). A JSON object read into an
// `object` member without a hint becomes a Dictionary<string, object>, an array an object[].
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NReader = Newtonsoft.Json.JsonReader;
using NWriter = Newtonsoft.Json.JsonWriter;

namespace JsonFx.Json
{
    public class JsonReaderSettings
    {
        public string TypeHintName { get; set; }
    }

    public class JsonReader
    {
        readonly string input;
        readonly JsonReaderSettings settings;

        public JsonReader(string input) : this(input, new JsonReaderSettings()) { }

        public JsonReader(string input, JsonReaderSettings settings)
        {
            this.input = input;
            this.settings = settings ?? new JsonReaderSettings();
        }

        public static T Deserialize<T>(string value) { return new JsonReader(value).Deserialize<T>(); }

        public static object Deserialize(string value, Type type) { return new JsonReader(value).Deserialize(type); }

        public T Deserialize<T>() { return (T)Deserialize(typeof(T)); }

        public object Deserialize(Type type)
        {
            if (input == null) throw new ArgumentNullException("input");
            if (input.Trim().Length == 0) return type.IsValueType ? Activator.CreateInstance(type) : null;
            var hints = new TypeHintConverter(settings.TypeHintName);
            var serializer = JsonSerializer.Create(new JsonSerializerSettings {
                ContractResolver = WritableResolver.Instance,
                DateParseHandling = DateParseHandling.None,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Converters = { new PlainObjectConverter(hints), hints }
            });
            JToken token;
            using (var reader = new JsonTextReader(new StringReader(input)) { DateParseHandling = DateParseHandling.None })
            {
                token = JToken.ReadFrom(reader, new JsonLoadSettings { CommentHandling = CommentHandling.Ignore });
                while (reader.Read()) if (reader.TokenType != JsonToken.Comment) throw new JsonReaderException("Unexpected text after the JSON value at position " + reader.LinePosition);
            }
            // Read from the parsed tree, so numbers convert between kinds (1.0 into an int) as in JsonFx.
            using (var reader = token.CreateReader()) return serializer.Deserialize(reader, type);
        }

        /// <summary>Lets properties with a protected or private setter be filled, as JsonFx does.</summary>
        internal class WritableResolver : DefaultContractResolver
        {
            internal static readonly WritableResolver Instance = new WritableResolver();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                var pi = member as PropertyInfo;
                if (pi != null && !p.Writable && pi.GetSetMethod(true) != null) p.Writable = true;
                return p;
            }
        }

        /// <summary>Untyped values as plain .NET values: objects to Dictionary&lt;string, object&gt;, arrays to object[].</summary>
        class PlainObjectConverter : JsonConverter
        {
            readonly TypeHintConverter hints;
            public PlainObjectConverter(TypeHintConverter hints) { this.hints = hints; }
            public override bool CanConvert(Type objectType) { return objectType == typeof(object); }
            public override bool CanWrite { get { return false; } }
            public override void WriteJson(NWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }

            public override object ReadJson(NReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken token = JToken.Load(reader);
                var obj = token as JObject;
                if (obj != null && hints.hintName != null && obj[hints.hintName] != null)
                    return hints.Build(obj, typeof(object), serializer);
                return Plain(token);
            }

            internal static object Plain(JToken token)
            {
                switch (token.Type)
                {
                    case JTokenType.Object:
                        var d = new Dictionary<string, object>();
                        foreach (JProperty p in ((JObject)token).Properties()) d[p.Name] = Plain(p.Value);
                        return d;
                    case JTokenType.Array: return token.Select(Plain).ToArray();
                    case JTokenType.Integer:
                        var big = ((JValue)token).Value;
                        long l = Convert.ToInt64(big);
                        return (l >= int.MinValue && l <= int.MaxValue) ? (object)(int)l : l;
                    case JTokenType.Null:
                    case JTokenType.Undefined: return null;
                    default: return ((JValue)token).Value;
                }
            }
        }

        /// <summary>Builds the class named by the type-hint member, then fills it from the object's members.</summary>
        class TypeHintConverter : JsonConverter
        {
            internal readonly string hintName;

            public TypeHintConverter(string hintName)
            {
                this.hintName = string.IsNullOrEmpty(hintName) ? null : hintName;
            }

            public override bool CanWrite { get { return false; } }
            public override void WriteJson(NWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }

            public override bool CanConvert(Type t)
            {
                return hintName != null && t != typeof(string) && t != typeof(object) && !t.IsValueType && !t.IsArray
                    && !typeof(IEnumerable).IsAssignableFrom(t);
            }

            public override object ReadJson(NReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                JToken token = JToken.Load(reader);
                var obj = token as JObject;
                if (obj == null) return token.ToObject(objectType);   // lets Newtonsoft report the mismatch
                return Build(obj, objectType, serializer);
            }

            internal object Build(JObject obj, Type declared, JsonSerializer serializer)
            {
                Type type = declared;
                JToken hint = obj[hintName];
                if (hint != null && hint.Type == JTokenType.String)
                {
                    Type hinted = Resolve((string)hint);   // an unknown name is passed over, as JsonFx does
                    if (hinted != null && !declared.IsAssignableFrom(hinted))
                        throw new JsonSerializationException("Type hint " + hint + " does not fit " + declared.FullName);
                    if (hinted != null) type = hinted;
                }
                if (type == typeof(object)) return PlainObjectConverter.Plain(obj);
                var contract = serializer.ContractResolver.ResolveContract(type) as JsonObjectContract;
                if (contract == null || contract.DefaultCreator == null)
                    throw new JsonSerializationException("Cannot build " + type.FullName + " (no parameterless constructor)");
                object result = contract.DefaultCreator();
                using (var sub = obj.CreateReader()) serializer.Populate(sub, result);
                return result;
            }

            static readonly Dictionary<string, Type> cache = new Dictionary<string, Type>();

            static Type Resolve(string name)
            {
                lock (cache)
                {
                    Type t;
                    if (cache.TryGetValue(name, out t)) return t;
                    t = Type.GetType(name, false);
                    string plain = name.Split(',')[0].Trim();
                    if (t == null)
                        foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                            if ((t = a.GetType(plain, false)) != null) break;
                    if (t != null) cache[name] = t;
                    return t;
                }
            }
        }
    }

    public class JsonWriter
    {
        /// <summary>Writes the public fields and readable properties; enums by name, as JsonFx does.</summary>
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings {
                Converters = { new StringEnumConverter() } });
        }
    }
}
