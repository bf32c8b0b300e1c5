using System.IO;
using System.Xml.Serialization;

namespace Fentavex.TypicalManager.Utils.FileHandling
{
    public static class XmlSerializerProvider
    {
        public static void SaveXmlToFile<T>(string fileName, T value)
        {
            using (var stream = File.Create(fileName))
                new XmlSerializer(typeof(T)).Serialize(stream, value);
        }
    }

}

namespace Fentavex.TypicalManager.Utils.Serialization
{
    public static class XmlSerializerHelper
    {
        public static T DeserializeFromXmlFile<T>(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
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
