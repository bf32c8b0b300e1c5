/*
 * Prepares the column list for an export form by editing the caller's list in place. Each field
 * the exportable source reports is made visible and not removable, then two fixed internal columns
 * are dropped. SetExportColumns runs these two steps in that order.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces.Import;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Controllers.Export
{
    internal class ExportColumnFormGridHandler
    {
        public ExportColumnFormGridHandler(IExportableGridFields exportable)
        {
            Exportable = exportable;
        }

        private IExportableGridFields Exportable { get; }

        internal void SetExportColumns(List<GridField> gridFields)
        {          
            AddMandatoryColumns(gridFields);
            RemoveUselessColumns(gridFields);
        }

        private void AddMandatoryColumns(List<GridField> gridFields)
        {
            foreach (var field in Exportable.GetExportable())
                AddMandatoryColumn(gridFields, field);
        }

        private void AddMandatoryColumn(List<GridField> gridFields, GridField mandatoryField)
        {
            // Fields are matched by name only. A missing field is inserted at index 0, so added
            // fields come before the others in reverse source order. For example, missing A then B
            // gives B, A, followed by the rest. A hidden field is moved to the front, and a
            // visible one keeps its place.
            var column = gridFields.Find(x => x.Name == mandatoryField.Name);
            if (column == null)
            {
                mandatoryField.AllowRemove = false;
                gridFields.Insert(0, mandatoryField);
                return;
            }
            if (!column.Visible)
            {
                column.Visible = true;
                column.AllowRemove = false;
                gridFields.Remove(column);
                gridFields.Insert(0, column);
                return;
            }
            column.AllowRemove = false; 
        }

        private void RemoveUselessColumns(List<GridField> gridFields)
        {
            // Any field with one of these names is removed, including any that was just added as
            // mandatory.
            var fieldsToRemove = new List<string> { "UnboundConfigStatus", "TypeDisp" };
            gridFields.RemoveAll(x => fieldsToRemove.Exists(f => f == x.Name));
        }
    }
}
