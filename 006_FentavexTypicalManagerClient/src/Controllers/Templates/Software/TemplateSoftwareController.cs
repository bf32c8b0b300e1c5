using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Internal;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;

namespace Fentavex.TypicalManager.Client.Controllers.Templates.Software
{
    /// <summary>TemplateSoftwareController class.</summary>
    /// <remarks>Because if TemplateTemplate and TemplateScada has the same code it's generalized in this class. TemplatePlc, TemplatePanel and TemplateRobot contains additional code.</remarks>
    internal abstract class TemplateSoftwareController : TemplateBaseController
    {
        #region Methods - Interface implementation

        /// <summary>Gets the type of the software.</summary>
        /// <returns>The type of the software.</returns>
        protected abstract Type GetSoftwareType();

        /// <summary>Gets the name of the software typicals tab page.</summary>
        /// <returns>The name of the software typicals tab page.</returns>
        protected abstract string GetSoftwareTypicalsTabPageName();

        /// <summary>Gets the library data software typicals.</summary>
        /// <returns>The library data software typicals.</returns>
        protected abstract IBaseUC GetLibraryDataSoftwareTypicals();

        #endregion

        #region Protected construction - destruction

        /// <summary>Constructor</summary>
        protected TemplateSoftwareController(GuiView view, Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender)
            : base(view, typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
        }

        #endregion

        #region Methods - Event handler - Subscriptions

        /// <summary>Forms the plc build form base.</summary>
        /// <summary>
        /// A new software template belongs to the active standard.
        /// </summary>
        protected void AddSoftwareTemplate(TemplateSoftware template) => ActiveCompanyStandard.Modules.Add(template);

        protected void SoftwareBaseInitialization()
        {
            // Subscribes to the main grid first. The bottom panels created after it are each
            // tagged Position.Bottom.
            SubscribeToEvents(ModuleBaseUC);

            // Detail
            DetailsUC = GetLibraryDataView();
            SetTags(DetailsUC, Position.Bottom);

            // ValueSetAttributeContainer
            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.Bottom);

            // Information
            CreateInformationUC();
            SetTags(InformationUC, Position.Bottom);

            // TypicalViewer
            TypicalViewerUC = GetTypicalViewer();
            SetTags(TypicalViewerUC, Position.Bottom);

            // GetTagContainer
            TypicalVariableAttributeStatusUC = TypicalVariableAttributeStatusController.Value.GetTypicalVariableAttributeStatusView(true);
            // The tag goes on the variables view inside the status control, not on the status
            // control itself.
            SetTags(TypicalVariableAttributeStatusUC.TypicalVariablesView, Position.Bottom);

            // Add refresh button to grid view
            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            // Event handler for view detail
            DoViewChanged(ModuleBaseUC, DetailsUC, TypicalViewerUC, TypicalVariableAttributeStatusUC, ValueSetAttributeValuesUC, InformationUC);
        }

        /// <summary>
        /// The subclass supplies the tab page name and its control. The control is tagged bottom
        /// like the other detail panels.
        /// </summary>
        protected override TabPage CreateTabPageCustomDetail()
        {
            TabPage tabPage = new TabPage
            {
                Name = GetSoftwareTypicalsTabPageName(),
                Control = GetLibraryDataSoftwareTypicals()
            };
            SetTags(tabPage.Control, Position.Bottom);

            return tabPage;
        }

        protected override IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(IModuleBase moduleBase)
        {
            // Exposes the template's linked typical as a sequence. A module that is not a
            // TemplateSoftware yields an empty sequence instead of null.
            return (moduleBase as Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TemplateSoftware)?.TemplateTypical.CastOrEmpty<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.SelectionTypicalSoftware>() ?? Enumerable.Empty<ISelectionTypicalBase>();
        }

        #endregion
    }
}
