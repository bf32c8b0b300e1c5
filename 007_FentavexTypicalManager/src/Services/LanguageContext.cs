/*
 * Holds the working language in the shared data context. ContextLanguage reads it back, and
 * SetApplicationLevel writes it from the current application level. At project level, a missing
 * project or a project with no selected language falls back to DefaultLanguage, as every other
 * level does.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

#region


#endregion

namespace Fentavex.TypicalManager.Services;

internal partial class LanguageContext : TypicalServiceBase , ILanguageService, IContextLanguage
{
    public LanguageContext() { }

    /// <summary>
    /// Not cached here, so any change to the data context's language is seen on the next read.
    /// </summary>
    public ILanguage ContextLanguage => serviceContainer.DataContext.ContextLanguage;

    /// <summary>
    /// A project screen works in the project's language, any other in the company standard's.
    /// </summary>
    public void SetApplicationLevel()
        => serviceContainer.DataContext.ContextLanguage = serviceContainer.DataContext.ApplicationLevel == Interface.BusinessLayer.Enum.ApplicationLevel.Project
            ? serviceContainer.DataContext.Project?.SelectedLanguage ?? DefaultLanguage
            : DefaultLanguage;
}
