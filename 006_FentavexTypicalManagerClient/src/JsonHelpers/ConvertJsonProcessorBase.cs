using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Fentavex.TypicalManager.Client.JsonHelpers
{
	/// <summary>
	/// Keeps settings in a JSON user-settings file, one entry per setting type. The file is the one that the last
	/// GetSetting read; it is created empty when absent.
	/// </summary>
	public class ConvertJsonProcessorBase<T> where T : class
	{
		private string fFile;
		private JObject fSettings = new JObject();

		public TSetting GetSetting<TSetting>(string file) where TSetting : class
		{
			fFile = file;
			if (!File.Exists(file))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
				File.WriteAllText(file, "{}");
			}
			fSettings = JObject.Parse(File.ReadAllText(file));
			return fSettings[Key(typeof(TSetting))]?.ToObject<TSetting>();
		}

		private static string Key(System.Type type) => type.IsGenericType ? type.GetGenericArguments()[0].Name + "List" : type.Name;

		public void SetSetting<TSetting>(TSetting value)
		{
			fSettings[Key(typeof(TSetting))] = value == null ? null : JToken.FromObject(value);
			if (fFile != null)
				File.WriteAllText(fFile, fSettings.ToString(Formatting.Indented));
		}
	}
}
