namespace Fentavex.TypicalManager.Services
{
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal static partial class ProjectServiceLocator
    {
        /// <summary>
        /// The item of the project's tag code format, at the tag's level, with the longest code that starts the tag's code.
        /// </summary>
        internal static ITagCodeFormatItem FindBestMatchingTagCodeFormatItem(Tag tag)
        {
            var format = tag.ProductStructureBase?.RootProject?.SelectedTagCodeFormat;
            if (format == null || string.IsNullOrEmpty(tag.Code)) return null;
            return format.GetTagCodeFormatItemsByLevel(tag).OfType<TagCodeFormatItem>()
                .Where(i => !string.IsNullOrEmpty(i.Code) && tag.Code.StartsWith(i.Code))
                .OrderByDescending(i => i.Code.Length).FirstOrDefault();
        }
    }
}
