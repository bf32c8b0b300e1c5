/*
 * Wraps a grid supplied by the caller and configures its columns once from the given fields.
 * Loading, refreshing, saving and the modified check are all handed to that grid, so the edit
 * state lives entirely in it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The typical variables with their attribute status, in the grid the caller builds; saving and the modified state
    /// are the grid's.
    /// </summary>
    public class TypicalVariableAttributeStatusUC : EditableBaseUC, ITypicalVariableAttributeStatusUC
    {
        public TypicalVariableAttributeStatusUC(BaseGridUC typicalVariableGrid, List<GridField> gridFields, string caption)
        {
            TypicalVariablesView = typicalVariableGrid;
            Caption = caption;
            typicalVariableGrid.Dock = DockStyle.Fill;
            // Columns are set up once here; SetData only reloads rows, so the field list cannot
            // change afterwards.
            typicalVariableGrid.GridController.Configure(null, gridFields);
            Controls.Add(typicalVariableGrid);
        }

        public BaseGridUC TypicalVariablesView { get; }

        /// <summary>
        /// The caption is set before the reload, and the reload replaces all rows with the given
        /// collection.
        /// </summary>
        public void SetData(List<TypicalVariableDto> variableCollection, string gridCaption)
        {
            TypicalVariablesView.Caption = gridCaption;
            TypicalVariablesView.GridController.Reload(variableCollection);
        }

        /// <summary>
        /// Unlike SetData, this keeps the current collection and caption and only asks the
        /// controller to refresh the visible rows.
        /// </summary>
        public void RefreshData() => TypicalVariablesView.GridController.RefreshVisibleRows();

        protected override bool DoSaveModifications() => TypicalVariablesView.SaveModifications();

        protected override bool GetIsModified() => TypicalVariablesView.IsModified;
    }
}
