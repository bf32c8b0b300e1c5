/*
 * Writes and reads objects as DataContractSerializer XML files. XmlSerializer<T> forwards to the
 * two static helpers, so callers name the type once on the class.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Fentavex.TypicalManager.Utils.FileHandling
{
    public static class XmlSerializerProvider
    {
        public static void SaveXmlToFile<T>(string fileName, T value)
        {
            // File.Create overwrites any existing file. The using block closes the stream even
            // when WriteObject throws.
            using (var stream = File.Create(fileName))
                new DataContractSerializer(typeof(T)).WriteObject(stream, value);
        }
    }

}

namespace Fentavex.TypicalManager.Utils.Serialization
{
    public static class XmlSerializerHelper
    {
        public static T DeserializeFromXmlFile<T>(string fileName)
        {
            // File.OpenRead throws when the file is missing. ReadObject is told to expect T, and
            // its result is cast to T.
            using (var stream = File.OpenRead(fileName))
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }
    }
}

namespace FentavexUtils
{
    internal static class XmlSerializer<T>
    {
        public static void Serialize(string fileName, T value) => Fentavex.TypicalManager.Utils.FileHandling.XmlSerializerProvider.SaveXmlToFile(fileName, value);

        public static T Deserialize(string fileName) => Fentavex.TypicalManager.Utils.Serialization.XmlSerializerHelper.DeserializeFromXmlFile<T>(fileName);
    }
}
