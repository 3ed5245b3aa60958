// Stand-in for UnityEngine's JsonUtility (Unity can't be had here): Unity's rules (instance fields that
// are public or [SerializeField], base types too; never properties, events or statics), written and
// read by Newtonsoft.Json through a contract resolver.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        class UnityFields : DefaultContractResolver
        {
            protected override JsonObjectContract CreateObjectContract(Type type)
            {
                var c = base.CreateObjectContract(type);
                c.DefaultCreator = () => Activator.CreateInstance(type, true);
                c.DefaultCreatorNonPublic = false;
                return c;
            }

            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization ms)
            {
                var chain = new List<Type>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);
                var r = new List<JsonProperty>();
                foreach (var t in chain)
                    foreach (var f in t.GetFields(Host.Fields))
                    {
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeFieldAttribute), false)) continue;
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType) || r.Exists(p => p.PropertyName == f.Name)) continue;
                        var p = CreateProperty(f, ms);
                        p.Readable = p.Writable = true;
                        r.Add(p);
                    }
                return r;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityFields(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        /// <summary>
        /// A null field is written as null, where Unity writes an empty instance of a serializable
        /// class.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint = false) =>
            JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        /// <summary>
        /// Unlike Unity, reads a top-level array and fills Dictionary fields instead of rejecting
        /// or skipping them.
        /// </summary>
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
    }
}
