using System;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using VALNEVIK.ARLive.Dynamic;

namespace VALNEVIK.Brivodex.ServiceModel.Serialization
{
    /// <summary>
    /// JSON text for object graphs whose members are typed by interfaces. ARLive objects are
    /// written under the name of their interface and read back as ARLive local objects, and a
    /// value declared by an interface is created through ARLive.
    /// </summary>
    public class JsonSerializer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            SerializationBinder = new InterfaceNameBinder(),
            ContractResolver = new InterfaceContractResolver()
        };

        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        private sealed class InterfaceNameBinder : DefaultSerializationBinder
        {
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                base.BindToName(ARLiveDynamicTypeBuilder.GetInterface(serializedType) ?? serializedType, out assemblyName, out typeName);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                return type.IsInterface ? ARLiveDynamicTypeBuilder.GetLocalType(type) : type;
            }
        }

        private sealed class InterfaceContractResolver : DefaultContractResolver
        {
            protected override JsonContract CreateContract(Type objectType)
            {
                if (objectType.IsInterface && !typeof(IEnumerable).IsAssignableFrom(objectType))
                {
                    return base.CreateContract(ARLiveDynamicTypeBuilder.GetLocalType(objectType));
                }

                return base.CreateContract(objectType);
            }
        }
    }
}
