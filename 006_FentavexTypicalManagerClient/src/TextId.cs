using Fentavex.TypicalManager.Client.Properties;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Keys of the client's texts; Text() gives the text of the key.
    /// </summary>
    internal enum TextId
    {
        Caption_FileViewer,
        Caption_LibraryDetail,
        Caption_ProductDetails,
        Caption_Properties,
        Caption_Viewer,
        Delete_Items_Used_In_Configuration_Question,
        Gridheader_ValueSet,
        Is_Used_In_Configuration
    }

    internal static class TextIdExtensions
    {
        public static string Text(this TextId id) => Resources.GetString(id.ToString());
    }
}
