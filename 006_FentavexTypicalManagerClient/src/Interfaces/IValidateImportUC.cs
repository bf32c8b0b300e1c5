/*
 * Contract for the import validation grid view. It passes on DevExpress grid events for unbound
 * data, cell styles, header drawing, tooltips, editors, lookups and display text, and raises its
 * own ShowEmptyColumns and GetFilterText delegate events. It exposes the grid view and two string
 * settings for empty columns and the filter. CreateGridControl builds the grid and FillGrid loads
 * a data collection with its fields.
 */
#region

using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface IValidateImportUC
  {
    event OnCustomUnboundColumnData         CustomUnBoundColumnData;
    event RowCellStyleEventHandler          RowCellSetStyleEvent;
    event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeaderEvent;
    event DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler GetToolTipInfo;
    event BeforeShowingGridEditorEventHandler BeforeShowingGridEditor;
    event CustomRowCellEditEventHandler      CustomRowCellEdit;
    event ValidateImportByUserDelegate.ShowEmptyColumns OnShowEmptyColumns;
    event ValidateImportByUserDelegate.GetFilterText OnGetFilterText;
    event DevExpress.XtraEditors.Controls.CloseUpEventHandler OnCloseUpLookUpEditor;
    event EventHandler OnLookUpBeforePopup;
    event DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

    
    GridView GridView { get; }
    string HideEmptyColumns { get; }
    string GridFilterString { get; }

    void HideEditor();
    void SetupTextFilters();
    void FillGrid( object dataCollection, List<GridField> gridFields );
    void CreateGridControl();
  }
}
