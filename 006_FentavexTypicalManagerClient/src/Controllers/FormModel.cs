using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Business;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The logical location formats and logical templates of the active company standard, as the format screen shows them.
    /// </summary>
    internal static class FormModel
    {
        internal static IEnumerable<LocationFormatLogical> LocationFormats(bool onlyEnabled) => new BusinessLayerServices().LocationFormatLogical.GetAll(onlyEnabled);

        internal static IEnumerable<TemplateLogical> LogicalTemplates(bool onlyEnabled)
            => ((CompanyStandard)new BusinessLayerServices().Configuration).Modules.OfType<TemplateLogical>().Where(t => t.Enabled || !onlyEnabled).ToList();

        internal static void AddLocationFormat(LocationFormatLogical locationFormat) => new BusinessLayerServices().LocationFormatLogical.Add(locationFormat);
    }
}
