using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Writes an object to a stream as JSON and reads it back as a given type (null for an empty stream).
    /// </summary>
    public static class StreamSerialization
    {
        public static void Serialize(this object value, Stream stream)
        {
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
            stream.Write(bytes, 0, bytes.Length);
        }

        public static object Deserialize(this Stream stream, Type type)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
            {
                var text = reader.ReadToEnd();
                return string.IsNullOrEmpty(text) ? null : JsonConvert.DeserializeObject(text, type);
            }
        }
    }
}
