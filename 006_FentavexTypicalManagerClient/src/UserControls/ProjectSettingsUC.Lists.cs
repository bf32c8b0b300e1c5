/*
 * Declares the callbacks through which the project settings page asks its owner for the items of
 * each choice list. These cover languages, tag code formats, tag structure formats, and
 * electrical, logical and SCADA location formats. They are internal fields rather than events, so
 * only code in the same assembly can assign them, and an assignment replaces any earlier callback.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The callbacks that fill the page's choice lists; unassigned, a list stays empty.
    /// </summary>
    public partial class ProjectSettingsUC
    {
        internal ItemsEventHandler<ILanguage> OnGetAllProjectLanguages;
        internal ItemsEventHandler<TagCodeFormat> OnGetAllTagCodeFormats;
        internal ItemsEventHandler<TagStructureFormatProject> OnGetTagStructureFormatsDataSource;
        internal ItemsEventHandler<LocationFormatElectrical> OnGetAllElectricalLocationFormats;
        internal ItemsEventHandler<LocationFormatLogical> OnGetAllLogicalLocationFormats;
        internal ItemsEventHandler<LocationFormatScada> OnGetAllScadaLocationFormats;
    }
}
