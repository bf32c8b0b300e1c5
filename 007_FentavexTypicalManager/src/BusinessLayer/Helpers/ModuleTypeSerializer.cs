using Newtonsoft.Json;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// JSON form of the module type lists and configuration parts kept in string columns.
	/// </summary>
	internal static class ModuleTypeSerializer
	{
		public static string Serialize<T>(T value) => value == null ? null : JsonConvert.SerializeObject(value);

		public static T Deserialize<T>(string json) => string.IsNullOrWhiteSpace(json) ? default : JsonConvert.DeserializeObject<T>(json);

		public static string ToJsonString<T>(T value) => Serialize(value);

		public static T FromJsonString<T>(string json) => Deserialize<T>(json);
	}
}
