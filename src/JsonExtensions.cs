/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, using UTF-8 bytes
 * between the string and the serializer's stream.
 */
using System.Text;

namespace Calrevel.Web
{
    public static class JsonExtensions
    {
        public static string ToJson(this object obj)
        {
            // A null object yields the JSON literal null and never reaches the serializer.
            if (obj == null)
            {
                return "null";
            }

            using (var stream = new System.IO.MemoryStream())
            {
                // Uses the runtime type, not the static type, to pick the contract.
                var dataContractJsonSerializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(obj.GetType());
                dataContractJsonSerializer.WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(this string jsonString)
        {
            using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                var dataContractJsonSerializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T));
                // The cast fails if the serializer returns something that is not a T.
                return (T) dataContractJsonSerializer.ReadObject(stream);
            }
        }
    }
}
