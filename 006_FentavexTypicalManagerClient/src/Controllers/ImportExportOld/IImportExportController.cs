/*
 * Defines controllers for an import/export grid form. Subscribers supply custom column data,
 * default sorting and row cell styles through events, and learn about a finished import through
 * OnAfterImport. Two derived contracts add an Initialize step that takes either a numeric or a
 * text lookup item list attribute.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using static Fentavex.TypicalManager.Client.Controllers.ImportExportOld.ImportExportController;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    internal interface IImportExportController
    {
        event CustomColumnDataEventHandler OnGetCustomColumnData;
        event SortingEventHandler OnGetDefaultSorting;
        event RowCellStyleEventHandler OnGetRowCellStyle;
        event AfterSaveImportEventHandler OnAfterImport;

        /// <summary>
        /// Takes a string-keyed map of DevExpress ColumnSortOrder values.
        /// </summary>
        void SetColumnsSortOrderDictionary(Dictionary<string, ColumnSortOrder> order);
        void ShowImportExportForm();
    }

    /// <summary>
    /// Adds Initialize with a numeric lookup item list attribute.
    /// </summary>
    internal interface IImportExportSelectionListNumericValueController : IImportExportController
    {
        void Initialize(IAttributeLookUpItemListNumeric attributeLookUpItemListNumeric);
    }

    /// <summary>
    /// Adds Initialize with a text lookup item list attribute.
    /// </summary>
    internal interface IImportExportSelectionListTextValueController : IImportExportController
    {
        void Initialize(IAttributeLookUpItemListText attributeLookUpItemListText);
    }
}
