/*
 * Converts between instances of T and JSON text with DataContractJsonSerializer, using UTF-8 in
 * both directions. T must be a type that serializer accepts, such as the [DataContract] request
 * and response classes. JSON keys follow the property names, for example useraccount.
 */
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace Mivezo.TakeMealForm.Common
{
    public class JsonHelper<T>
    {
        /// <summary>
        /// object类型转换为Json格式数据
        /// </summary>
        public static string ObjectToJson(T obj)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream();
            serializer.WriteObject(ms, obj);
            // Rewinds to position 0 and copies the whole written stream into an array of exactly
            // its length before decoding it.
            byte[] objectBytes = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(objectBytes, 0, (int)ms.Length);
            string jsonString = Encoding.UTF8.GetString(objectBytes);
            return jsonString;
        }

        /// <summary>
        /// Json数据格式解析成相应的对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="jsonString">Json字符串</param>
        /// <returns>相应的数据对象</returns>
        public static T JsonToObject(string jsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            // Malformed JSON or a type mismatch throws from ReadObject; nothing here catches it,
            // so the exception reaches the caller.
            T obj = (T)serializer.ReadObject(ms);
            return obj;
        }
    }
}
