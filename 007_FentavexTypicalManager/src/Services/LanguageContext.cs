using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

#region


#endregion

namespace Fentavex.TypicalManager.Services;

internal partial class LanguageContext : TypicalServiceBase , ILanguageService
{
    public LanguageContext() { }

    public ILanguage ContextLanguage => sessionHolder.DataContext.ContextLanguage;
}
