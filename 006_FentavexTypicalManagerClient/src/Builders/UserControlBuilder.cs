/*
 * Implements IUserControlBuilder by constructing each user control, passing the caller's arguments
 * straight to its constructor and returning it through an interface. The class holds no state.
 * Every method except GetFileViewer returns a new instance; GetFileViewer asks
 * FileViewerService.Instance, so whether that viewer is shared is up to that service. The members
 * are explicit interface implementations, so they can be called only through an
 * IUserControlBuilder reference.
 */
using System.Collections.Generic;
using System.Drawing;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.AttributeDefinition;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.TypicalConfiguration;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal class UserControlBuilder : IUserControlBuilder
    {
        IBaseDBTreeListUC IUserControlBuilder.BuildTreeList()
        {
            return new BaseDBTreeListUC();
        }

        /// <summary>
        /// The product interface screen's tree: its controller takes library attributes dropped on an interface or on
        /// one of its attribute rows.
        /// </summary>
        IBaseTreeViewUC IUserControlBuilder.BuildBaseTreeViewUC(GuiView guiView)
        {
            // The drag-drop mode is fixed to Copy here; only the view mode comes from the caller.
            return new BaseTreeViewUC(guiView, DragDropMode.Copy);
        }

        ISingleContentTabViewUC IUserControlBuilder.BuildSingleContentTabView()
        {
            return new SingleContentTabViewUC();
        }

        ITabViewUC IUserControlBuilder.BuildTabViewUC(IEnumerable<ITabPage> tabPages)
        {
            return new TabViewUC(tabPages);
        }

        ITabPage IUserControlBuilder.BuildTabPage(string name, object tag, IBaseUC uc, Image image)
        {
            // The page only bundles name, tag, control and image; it reaches a tab view when
            // passed in the collection given to BuildTabViewUC.
            return new TabViewUC.TabPage { Name = name, Tag = tag, Control = uc, Image = image };
        }

        IApplicationContentUC IUserControlBuilder.BuildApplicationContent(IFormBase mainForm)
        {
            return new ApplicationContentUC(mainForm);
        }

        /// <summary>
        /// The four BuildBaseGrid overloads each forward to the BaseGridUC constructor of the same
        /// shape, so the values for omitted arguments are set by BaseGridUC.
        /// </summary>
        IBaseGridUC IUserControlBuilder.BuildBaseGrid(GuiView viewMode)
        {
            return new BaseGridUC(viewMode);
        }

        IBaseGridUC IUserControlBuilder.BuildBaseGrid(GuiView viewMode, DragDropMode dragDropMode)
        {
            return new BaseGridUC(viewMode, dragDropMode);
        }

        IBaseGridUC IUserControlBuilder.BuildBaseGrid(BaseGridUC.GridMode gridMode, GuiView guidView, DragDropMode dragDropMode, Position position)
        {
            return new BaseGridUC(gridMode, guidView, dragDropMode, position);
        }

        IBaseGridUC IUserControlBuilder.BuildBaseGrid(BaseGridUC.GridMode gridMode, GuiView viewMode) => new BaseGridUC(gridMode, viewMode);

        ITypicalElectricalConfigurationUC IUserControlBuilder.BuildTypicalElectricalConfigurationUC()
        {
            return new TypicalElectricalConfigurationUC();
        }

        IProductConfigurationLinkProductItemToLabelsUC IUserControlBuilder.BuildProductConfigurationLinkProductItemToLabelsUC(IReadOnlyCollection<IProductConfigurationElement> elements)
        {
            return new ProductConfigurationLinkProductItemToLabelsUC(elements);
        }

        IValueSetAttributeValuesUC IUserControlBuilder.BuildValueSetAttributeValuesUC(GuiView viewMode)
        {
            return new ValueSetAttributeValuesUC(viewMode);
        }

        /// <summary>
        /// ProjectProductGridLookUpUcBuilder constructs GridLookupUC directly with translated
        /// product columns; this overload takes any field list and an untyped data source.
        /// </summary>
        IGridLookUpUC IUserControlBuilder.BuildLookUpGrid(List<GridField> displayFields, object dataSource)
        {
            return new GridLookupUC(displayFields, dataSource);
        }

        /// <summary>
        /// The left side must be a grid, while the right side accepts any base user control.
        /// </summary>
        ISplitViewUC IUserControlBuilder.BuildSplitViewUC(IBaseGridUC leftControl, IBaseUC rightControl)
        {
            return new SplitViewUC(leftControl, rightControl);
        }

        IAttributeDefinitionInformationUC IUserControlBuilder.BuildAttributeDefinitionInformationUC(IEnumerable<IAttributeGroup> attributeGroups)
        {
            return new AttributeDefinitionInformationUC(attributeGroups);
        }

        IAttributeDefinitionTypeUC IUserControlBuilder.BuildAttributeDefinitionTypeUC()
        {
            return new AttributeDefinitionTypeUC();
        }

        IAttributeDefinitionSubtypeUC IUserControlBuilder.BuildAttributeDefinitionSubTypeUC()
        {
            return new AttributeDefinitionSubtypeUC();
        }

        IAttributeDefinitionEditWarningUC IUserControlBuilder.BuildAttributeDefinitionEditWarningUC()
        {
            return new AttributeDefinitionEditWarningUC();
        }

        IBaseUC IUserControlBuilder.BuildFormBaseUC()
        {
            return new FormBaseUC();
        }

        IHardwareProductUC IUserControlBuilder.BuildHardwareProductUC()
        {
            return new HardwareProductUC();
        }

        /// <summary>
        /// Takes the concrete BaseGridUC rather than IBaseGridUC, so callers need the concrete
        /// grid, not just its interface.
        /// </summary>
        ITypicalVariableAttributeStatusUC IUserControlBuilder.BuildTypicalVariableAttributeStatusUC(BaseGridUC typicalVariableGrid, List<GridField> gridFields, string caption)
        {
            return new TypicalVariableAttributeStatusUC(typicalVariableGrid, gridFields, caption);
        }

        /// <summary>
        /// The flag is forwarded unchanged; its effect lies in ElectricalLocationUC.
        /// </summary>
        IElectricalLocationUC IUserControlBuilder.BuildElectricalLocationUC(bool isCogineerTab)
        {
            return new ElectricalLocationUC(isCogineerTab);
        }

        IProjectSettingsCogineerUC IUserControlBuilder.BuildProjectSettingsCogineerUC(IProject project)
        {
            return new ProjectSettingsCogineerUC(project);
        }

        /// <summary>
        /// SystemOptionsUserControlBuilder.GetSystemUserElectricalSettings builds the same control
        /// type, also as a new instance per call.
        /// </summary>
        ISystemUserElectricalSettingsUC IUserControlBuilder.BuildSystemUserElectricalSettingsUC()
        {
            return new SystemUserElectricalSettingsUC();
        }

        IReportDefinitionsUC IUserControlBuilder.BuildReportDefinitionsUC()
        {
            return new ReportDefinitionsUC();
        }

        ISoftwareLocationTreeUC IUserControlBuilder.BuildSoftwareLocationTreeUC()
        {
            return new SoftwareLocationTreeUC();
        }

        IProjectTypicalsUC IUserControlBuilder.BuildProjectTypicalsUC()
        {
            return new ProjectTypicalsUC();
        }

        ISelectionListValueUC IUserControlBuilder.BuildSelectionListValueUC()
        {
            return new SelectionListValueUC();
        }

        IEngineeringUC IUserControlBuilder.BuildEngineeringUC()
        {
            return new EngineeringUC();
        }

        /// <summary>
        /// Unlike the other methods, this one delegates creation to the FileViewerService singleton
        /// instead of calling a constructor.
        /// </summary>
        IFileViewerUC IUserControlBuilder.GetFileViewer()
        {
            return FileViewerService.Instance.GetFileViewerUC();
        }
    }
}
