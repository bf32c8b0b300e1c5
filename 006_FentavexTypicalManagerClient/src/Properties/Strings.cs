/*
 * Exposes the row status tool-tip texts as properties that read Resources each time they are
 * accessed. It also re-exports a few resource keys from App.ResourceKeys as constants, for callers
 * to pass to Get.
 */
namespace Fentavex.TypicalManager.Client.Properties
{
	/// <summary>
	/// The client's status texts by name: those of <see cref="Resources"/>.
	/// </summary>
	internal static class Strings
	{
		internal static string Row_Status_Tool_Tip_Text_NoProduct => Resources.Row_Status_Tool_Tip_Text_NoProduct;

		internal static string Row_Status_Tool_Tip_Text_Configuration_Valid => Resources.Row_Status_Tool_Tip_Text_Configuration_Valid;

		internal static string Row_Status_Tool_Tip_Text_Configuration_Invalid => Resources.Row_Status_Tool_Tip_Text_Configuration_Invalid;

		internal static string Row_Status_Tool_Tip_Text_Child_Configuration_Invalid => Resources.Row_Status_Tool_Tip_Text_Child_Configuration_Invalid;

		/// <summary>
		/// These constants are keys, not texts: the caption, message or question is looked up only
		/// when one is passed to Get together with the arguments its text takes.
		/// </summary>
		internal const string Caption_Attributes = App.ResourceKeys.Caption_Attributes;
		internal const string Caption_InterfaceAttributes = App.ResourceKeys.Caption_InterfaceAttributes;
		internal const string Caption_LibraryDetail = App.ResourceKeys.Caption_LibraryDetail;
		internal const string Info_ProductNameValueUsedCount = App.ResourceKeys.Info_ProductNameValueUsedCount;
		internal const string Question_DeleteUsedProductNames = App.ResourceKeys.Question_DeleteUsedProductNames;

		/// <summary>
		/// The text of a resource key, with its arguments.
		/// </summary>
		internal static string Get(string key, params object[] args) => Resources.GetString(key, args);
	}
}
