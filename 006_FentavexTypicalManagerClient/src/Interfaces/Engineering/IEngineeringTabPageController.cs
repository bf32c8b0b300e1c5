/*
 * Contract for each engineering tab page controller, built on IController. It exposes its tab page
 * and module type, and reloads the page under an attribute filter with flags for showing all
 * columns and all rows. It looks up an attribute of a wrapped row by name, lists the visible rows,
 * serves the grid's unbound data, row style and cell editor events, and saves user settings.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Interfaces.Engineering
{
  /// <summary>
  /// Interface definition for the different tab page controllers inside the engineering view
  /// </summary>
  internal interface IEngineeringTabPageController : IController
  {
    /// <summary>
    /// Get the tab page of the concrete tab page controller implementation
    /// </summary>
    ITabPage TabPage { get; }

    ModuleType ModuleType { get; }

    void ReloadTabPage(AttributeFilter attributeFilter, bool showAllColumns, bool showAllRows);

    IAttributeBase GetAttribute(EngineeringWrapper wrapper, string attributeName );

    List<EngineeringWrapper> GetVisibleRows();

    void DoManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e);
    void DoManageRowCellSetStyleEvent( object gridViewObject, RowCellStyleEventArgs e );
    /// <summary>
    /// Maps the cell being edited, with its row data object, to a GridField.
    /// </summary>
    GridField GetCellValueAttributeType( IDtoDataSource dto, CustomRowCellEditEventArgs e );

    void SaveUserSettings();
  }
}
