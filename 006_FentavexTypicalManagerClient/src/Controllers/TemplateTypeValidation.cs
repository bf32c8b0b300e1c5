using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Properties;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// A template linked into a software location needs its template type.
    /// </summary>
    internal static class TemplateTypeValidation
    {
        internal static string GetErrorText(TemplateSoftware templateSoftware)
            => templateSoftware.TemplateTypeSoftware == null ? Resources.Input_RequiredField : null;
    }
}
