using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Defines an interface for the controller that handle logic on a grid
    /// </summary>
    public interface IGridController : IEditorController
    {
        #region Events

        /// <summary>
        /// fired when during reload an  custom unbound data has to be added
        /// </summary>
        event OnCustomUnboundColumnData DoCustomUnboundColumnData;

        /// <summary>
        /// Event that will resolve the cell value type
        /// of a Xpo cell. This is requried because for Lookup types, the value
        /// can be either string or a guid as it is used how to save the value in the
        /// Xpo object (none of our business)
        /// </summary>
        event GetXpoCellValueType OnGetXpoCellValueType;

        /// <summary>
        /// Event fired when the value of a Lookup of Xpo object has canged
        /// </summary>
        event LookupValueXpoChanging OnLookupValueXpoChanging;

        /// <summary>
        /// Event fired when the value of a Lookup of a Dto  has changed
        /// </summary>
        event LookupValueDtoChanging OnLookupValueDtoChanging;

        /// <summary>
        /// Event fired when the value of a text value has changed
        /// </summary>
        event TextValueDtoChanged OnTextValueChanged;

        /// <summary>
        /// Event fired on a cell edit value changed (Text Edit actually)
        /// </summary>
        event EventHandler OnEditValueChanged;

        /// <summary>
        /// An event raised by grid when an editor for in place editing is requested.
        /// For example this event is useful if you need to wrap units of measure around a given editor
        /// </summary>
        event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>
        /// Event fired when a look with a local source is opened
        /// </summary>
        event EventHandler OnLookUpBeforePopup;

        #endregion Events

        /// <summary>
        /// Reloads the specific list of business objects
        /// </summary>
        /// <param name="data">The data.</param>
        void Reload(object data);

        /// <summary>
        /// Reloads the specific list of business objects
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="saveLayoutSettings">A boolen, if true: will save current user's layout setting</param>
        void Reload(object data, bool saveLayoutSettings);

        /// <summary>
        /// Configures using the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="displayFields">The display fields.</param>
        void Configure(object data, List<GridField> displayFields);

        /// <summary>
        /// Configures using the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="displayFields">The liste of displayfields.</param>
        /// <param name="clearAllColumns">True will remove all ordinary columns</param>
        void Configure(object data, List<GridField> displayFields, bool clearAllColumns);

        /// <summary>
        /// Configures using the specified tree view UC.
        /// </summary>
        /// <param name="treeViewUC">The tree view UC.</param>
        /// <param name="data">The data.</param>
        /// <param name="displayFields">The display fields.</param>
        /// <param name="details">The details.</param>
        void Configure(IBaseTreeViewUC treeViewUC, object data, List<GridField> displayFields, List<DetailType> details);

        /// <summary>
        /// Creates the editor from field.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>RepositoryItem.</returns>
        RepositoryItem CreateRepositoryItemFromGridField(GridField field);

        /// <summary>
        /// Updates the display fields.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="displayFields">The display fields.</param>
        void UpdateDisplayFields(GridView gridView, List<GridField> displayFields);

        /// <summary>
        /// Creates the columns.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="displayFields">The display fields.</param>
        void CreateColumns(GridView gridView, List<GridField> displayFields);

        /// <summary>
        /// Refreshes visible rows
        /// </summary>
        void RefreshVisibleRows();
    }
}
