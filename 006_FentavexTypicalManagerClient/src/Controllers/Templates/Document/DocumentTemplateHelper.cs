using System.Collections.Generic;
using System.Linq;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Controllers.Templates.Document
{
    internal static class DocumentTemplateHelper
    {
        /// <summary>
        /// The document templates of the active company standard; with onlyEnabled just the enabled ones.
        /// </summary>
        internal static List<TemplateDocument> GetAllTemplateDocuments(bool onlyEnabled)
            => new BusinessLayerServices().CompanyStandard.Get.GetSandBoxModule(ModuleType.TemplateDocument)
                .OfType<TemplateDocument>().Where(t => !onlyEnabled || t.Enabled).ToList();
    }
}
