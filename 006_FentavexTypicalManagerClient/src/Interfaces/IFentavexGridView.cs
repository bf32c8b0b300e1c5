using DevExpress.Accessibility;
using DevExpress.Data;
using DevExpress.Data.Summary;
using DevExpress.Utils.DirectXPaint;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Annotations;
using DevExpress.XtraGrid.EditForm.Helpers;
using DevExpress.XtraGrid.Helpers.Indexes;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  /// <summary>
  /// Combines DevExpress grid interfaces with GridView-style members so callers need not depend on
  /// the concrete view.
  /// </summary>
  public interface IFentavexGridView : IGridDesignTime, IDataControllerRelationSupport, IEditFormOwner, IDataControllerValidationSupport, IAccessibleGrid,
    IGridLookUp, ISummaryItemsOwner, IScrollBarAnnotationsOwner<ScrollAnnotationKind>, IScrollBarOwner, IExternalRowsProvider, IDataControllerDetailClient, IAccessibleFooterPanelOwner, ISupportAsyncScrollAnimation
  {
    /// <summary>
    /// Indicates whether this View is a Detail View or not
    /// </summary>
    bool IsDetailView { get; }

    /// <summary>
    /// The number of visible rows.
    /// </summary>
    int RowCount { get; }

    /// <summary>
    /// Get the level name from the View
    /// </summary>
    string LevelName { get; }

    /// <summary>
    /// Retrieves a value indicating whether the specified row has been expanded.
    /// </summary>
    /// <param name="rowHandle">A System.Int32 value that specifies the row handle.
    /// </param>
    /// <returns>true if the specified row is expanded; otherwise false.</returns>
    bool GetMasterRowExpanded(int rowHandle);


    /// <summary>
    /// Returns the number of relationships to the row at the specified data index.
    /// </summary>
    /// <param name="rowIndex">An integer that specifies the data index of the row.</param>
    /// <returns>The number of relationships to the row at the specified data index.</returns>
    int GetRelationCount(int rowIndex);

    /// <summary>
    /// Returns the index of the specified relationship for the record at the specified data index. 
    /// </summary>
    /// <param name="rowIndex">An integer that specifies the data index of the row.</param>
    /// <param name="relationName">A System.String value that specifies the relationship name. </param>
    /// <returns>An integer value, starting at 0, that specifies the relationship index or -1 if the relationship with the specified name isn’t found.</returns>
    int GetRelationIndex(int rowIndex, string relationName);

    /// <summary>
    /// Retrieves the child/detail view that corresponds to the specified relationship index and header index. 
    /// </summary>
    /// <param name="relationIndex">An integer value, starting at 0, that specifies the relation index.</param>
    /// <returns>A DevExpress.XtraGrid.Views.Base.BaseView descendant object − a child/detail view.</returns>
    BaseView GetVisibleDetailView(int relationIndex);

    /// <summary>
    /// Takes a row handle, which differs from the data index used by GetRelationCount and
    /// GetRelationIndex.
    /// </summary>
    object GetRow(int rowHandle);


    
    /// <summary>
    /// Explicitly deselects all rows.
    /// </summary>
    void ClearSelection();

    /// <summary>
    /// Gets selected rows
    /// </summary>
    int[] GetSelectedRows();

    /// <summary>
    /// Returns object, so callers cast to the row type bound to the grid.
    /// </summary>
    object GetFocusedRow();
  }
}
