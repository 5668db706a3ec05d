/*
 * Extension methods that turn an object into DataContract XML bytes or Json.NET JSON, and turn
 * DataContract bytes back into an object.
 */
using System.Runtime.Serialization;
using System.IO;
using System.Security.Policy;
using Newtonsoft.Json;

namespace AR.Cloud.Common.Utility
{
    public static class SerializationHelper
    {
        public static byte[] ToByteArray<TRequestType>(this TRequestType request)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The serializer is built for the static type argument, so a derived runtime
                // instance must be a known type. FromByteArray must be called with a matching
                // type.
                DataContractSerializer ser = new DataContractSerializer(typeof(TRequestType));
                ser.WriteObject(stream, request);
                return stream.ToArray();
            }
        }

        public static string ToJson<TRequestType>(this TRequestType request)
        {
            return JsonConvert.SerializeObject(request);
        }

        public static TRequestType FromByteArray<TRequestType>(this byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                DataContractSerializer ser = new DataContractSerializer(typeof(TRequestType));
                return (TRequestType)ser.ReadObject(stream);
            }
        }
    }
}
