/*
 * Declares what every software location details controller over T shares with its subclasses. It
 * holds two services fixed at construction and four views that only this generic class can
 * reassign. The abstract hooks let each concrete screen supply its levels, typicals, templates,
 * captions and viewer updates. AnalyticsManager and AttributeController have only a getter, so
 * they can be set only in a constructor or initializer.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The views the details screen builds, and what each software location screen (logical, SCADA) supplies:
    /// its levels, typicals, templates, captions and viewer handling.
    /// </summary>
    public abstract partial class SoftwareLocationDetailsController<T>
    {
        protected IAnalyticsManager AnalyticsManager { get; }

        protected IAttributeController AttributeController { get; }

        protected IProjectTypicalsUC ProjectTypicalsUC { get; private set; }

        protected IBaseGridUC TemplateUC { get; private set; }

        protected IBaseGridUC TemplateAttributesUC { get; private set; }

        protected IFileViewerUC TypicalViewerUC { get; private set; }

        protected abstract string AnalyticsCategory { get; }

        protected abstract string NoSelectedTypicalsWarning { get; }

        protected abstract bool IsActiveProjectPresent { get; }

        protected abstract List<GridField> GetDisplayFieldsProjectTypicals();

        protected abstract object GetLocationLevels();

        protected abstract IEnumerable<ISelectionTypicalSoftware> GetProjectTypicalsDetailDataSource(string manufacturer);

        /// <summary>
        /// Public, so code outside the controller can ask it to update the viewers for any
        /// IFentavexBase object.
        /// </summary>
        public abstract void DoSetViewers(IFentavexBase fentavexObject);

        protected abstract IEnumerable<ITemplateSoftware> GetAllSoftwareTemplates();

        /// <summary>
        /// The typicals have the controller's type parameter T, so each concrete screen decides
        /// what kind of typical it lists.
        /// </summary>
        protected abstract IEnumerable<T> GetAllTypicalsUnassignedLocation(string manufacturer);

        protected abstract TabViewUC.TabPage GetTabPageSoftwareTemplates();

        /// <summary>
        /// Implementations must assign message on every path because it is an out parameter; the
        /// caller passes progressHandler in, typed as TypicalCountCallback.
        /// </summary>
        protected abstract IEnumerable<T> DivideProjectTypicals(List<T> typicals, out string message, TypicalCountCallback progressHandler);

        protected abstract void DoTreeListNodeChanged(object sender, IType nodeItem);

        protected abstract IEnumerable<ITemplateSoftware> GetLibrarySoftwareTemplatesOfPlugin(string manufacturer);

        protected abstract IEnumerable<ITemplateSoftware> GetSoftwareTemplatesWithoutPlugin();
    }
}
