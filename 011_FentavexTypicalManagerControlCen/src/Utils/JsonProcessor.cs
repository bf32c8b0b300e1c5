using System.IO;
using Newtonsoft.Json;

namespace Fentavex.TypicalManager.Utils
{
    public interface IJsonProcessor
    {
        T ReadFile<T>(string fileName) where T : class;

        void WriteFile<T>(string fileName, T value);
    }

    /// <summary>
    /// Reads and writes a settings object as a JSON file; a missing or unreadable file reads as null.
    /// </summary>
    public class JsonProcessor : IJsonProcessor
    {
        public T ReadFile<T>(string fileName) where T : class
        {
            try
            {
                return File.Exists(fileName) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(fileName)) : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public void WriteFile<T>(string fileName, T value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllText(fileName, JsonConvert.SerializeObject(value, Formatting.Indented));
        }
    }
}
