/*
 * Factory contract for the client's user controls. Each method returns a control behind its
 * interface: tree lists, tab views and pages, grids, lookup and split views, configuration,
 * attribute definition, value set, product, electrical location, project, report, software
 * location, engineering and file viewer controls. Several builders take the data or settings the
 * control starts with, such as attribute groups, grid fields, configuration elements, a main form
 * or a project. Grids come from four overloads that differ in which of grid mode, view mode,
 * drag-drop mode and position they take.
 */
using System.Collections.Generic;
using System.Drawing;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface IUserControlBuilder
  {
    IBaseDBTreeListUC BuildTreeList();

    IBaseTreeViewUC BuildBaseTreeViewUC(GuiView guiView);

    ITabViewUC BuildTabViewUC(IEnumerable<ITabPage> tabPages);

    ITabPage BuildTabPage( string name, object tag, IBaseUC uc, Image image );

    ISingleContentTabViewUC BuildSingleContentTabView();

    IApplicationContentUC BuildApplicationContent(IFormBase mainForm);

    /// <summary>
    /// With no argument the view mode is the default GuiView.Maintenance.
    /// </summary>
    IBaseGridUC BuildBaseGrid(GuiView viewMode = GuiView.Maintenance);

    /// <summary>
    /// Adds a drag-drop mode to the view mode.
    /// </summary>
    IBaseGridUC BuildBaseGrid(GuiView viewMode, DragDropMode dragDropMode);

    /// <summary>
    /// Overload taking grid mode, view mode, drag-drop mode and position together.
    /// </summary>
    IBaseGridUC BuildBaseGrid(BaseGridUC.GridMode gridMode, GuiView guidView, DragDropMode dragDropMode, Position position);

    /// <summary>
    /// Grid mode and view mode only, with no drag-drop mode or position.
    /// </summary>
    IBaseGridUC BuildBaseGrid(BaseGridUC.GridMode gridMode, GuiView viewMode);

    ITypicalElectricalConfigurationUC BuildTypicalElectricalConfigurationUC();

    IProductConfigurationLinkProductItemToLabelsUC BuildProductConfigurationLinkProductItemToLabelsUC(IReadOnlyCollection<Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration.IProductConfigurationElement> elements);

    IValueSetAttributeValuesUC BuildValueSetAttributeValuesUC(GuiView viewMode);

    /// <summary>
    /// Lookup grid built from display fields and a data source of any object type.
    /// </summary>
    IGridLookUpUC BuildLookUpGrid(List<TypicalManager.Common.UI.GridField> displayFields, object dataSource);

    ISplitViewUC BuildSplitViewUC(IBaseGridUC leftControl, IBaseUC rightControl);

    IAttributeDefinitionInformationUC BuildAttributeDefinitionInformationUC(IEnumerable<IAttributeGroup> attributeGroups);
    IAttributeDefinitionTypeUC BuildAttributeDefinitionTypeUC();
    IAttributeDefinitionSubtypeUC BuildAttributeDefinitionSubTypeUC();
    IAttributeDefinitionEditWarningUC BuildAttributeDefinitionEditWarningUC();

    IBaseUC BuildFormBaseUC();

    IHardwareProductUC BuildHardwareProductUC();

    /// <summary>
    /// Takes an already built variable grid together with its grid fields and caption.
    /// </summary>
    ITypicalVariableAttributeStatusUC BuildTypicalVariableAttributeStatusUC( BaseGridUC typicalVariableGrid, List<TypicalManager.Common.UI.GridField> gridFields, string caption);
    IElectricalLocationUC BuildElectricalLocationUC( bool isCogineerTab );

    IProjectSettingsCogineerUC BuildProjectSettingsCogineerUC(Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject project);

    ISystemUserElectricalSettingsUC BuildSystemUserElectricalSettingsUC();

    IReportDefinitionsUC BuildReportDefinitionsUC();
    ISoftwareLocationTreeUC BuildSoftwareLocationTreeUC();

    IProjectTypicalsUC BuildProjectTypicalsUC();
    ISelectionListValueUC BuildSelectionListValueUC();
    IEngineeringUC BuildEngineeringUC();
    IFileViewerUC GetFileViewer();
  }

}
