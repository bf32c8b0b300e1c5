/*
 * Tree-view visitor for a TypicalInstance node. It fills its own type label, a resource-based name
 * and a blank value. Every other column is handed to a
 * VisitorElectricalLocationSelectionTypicalElectrical, which reads it from the instance's
 * TypicalElectrical. The instance's ConfigurationVariables become its children, so attributes
 * appear beneath it.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;
using Strings = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    class VisitorElectricalLocationCogineerTypicalInstance : IVisitorTreeView<TypicalInstance>
    {
        #region Constructor
        /// <summary>
        /// One delegate visitor is created per instance of this class and reused for every column
        /// this class does not handle itself.
        /// </summary>
        private readonly VisitorElectricalLocationSelectionTypicalElectrical fTypicalVisitor = new VisitorElectricalLocationSelectionTypicalElectrical();
        #endregion Constructor

        public object GetCellValue(TreeViewTypes type, string dataFieldName, TypicalInstance target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    {
                        return "Selection Typical Electrical";
                    }
                case "Name":
                    {
                        // The Name column shows a localized resource string, so every instance
                        // node carries the same caption.
                        return Strings.Gridheader_Typical;
                    }
                case "Value":
                    {
                        // An empty string blanks the Value column for the instance row, while its
                        // child variables show their own values.
                        return string.Empty;
                    }
                // The default branch means every field reaches some return, so no trailing null is
                // needed. The target must be non-null here, because its TypicalElectrical is read
                // before the call.
                default:
                    {
                        return fTypicalVisitor.GetCellValue(type, dataFieldName, target.TypicalElectrical);
                    }
            }
        }

        public IList GetChildObjects(TreeViewTypes type, TypicalInstance target)
        {
            // With no target or no variables, an empty typed list is returned so the node simply
            // shows no children.
            return target?.ConfigurationVariables?.ToList() ?? new System.Collections.Generic.List<ConfigurationVariable>();
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, TypicalInstance target, object value)
        {
            throw new NotSupportedException();
        }

        public void GetCellError(string dataFieldName, TypicalInstance target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
