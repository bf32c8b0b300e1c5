/*
 * Tree-view visitor for a ConfigurationTypical node, the level below Configuration. It fills the
 * TypeDisp and Name columns and exposes the typical's TypicalInstances as children. Writes and
 * error queries throw NotSupportedException, and every other column comes back null.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    class VisitorElectricalLocationCogineerConfigurationTypical : IVisitorTreeView<ConfigurationTypical>
    {
        #region Constructor
        #endregion Constructor

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ConfigurationTypical target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    {
                        // The fixed label is the same one the TypicalInstance visitor shows for
                        // its TypeDisp column.
                        return "Selection Typical Electrical";
                    }
                case "Name":
                    {
                        return target.Name;
                    }
            }
            return null;
        }

        public IList GetChildObjects(TreeViewTypes type, ConfigurationTypical target)
        {
            // ToList copies the instances into a new list. If the target or its TypicalInstances
            // is null, an empty list stands in so expansion does not fail.
            return target?.TypicalInstances?.ToList() ?? new System.Collections.Generic.List<TypicalInstance>();
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, ConfigurationTypical target, object value)
        {
            throw new NotSupportedException();
        }

        public void GetCellError(string dataFieldName, ConfigurationTypical target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
