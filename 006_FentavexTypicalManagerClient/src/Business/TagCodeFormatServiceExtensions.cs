namespace Fentavex.TypicalManager.Client.Business
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Services;

    public static class TagCodeFormatServiceExtensions
    {
        /// <summary>
        /// The tag code formats a project can choose from: all formats of the active company standard.
        /// </summary>
        public static IEnumerable<TagCodeFormat> GetTagCodeFormats(this ITagCodeFormatService service, IProject project)
            => service.GetActiveTagCodeFormats(false);
    }
}
