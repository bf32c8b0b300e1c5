/*
 * Tree-view visitor for a Configuration node. Only the TypeDisp and Name columns are filled, and
 * its children are its ConfigurationTypicals. Editing and error lookup both throw
 * NotSupportedException, so the node is read-only.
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
    class VisitorElectricalLocationCogineerConfiguration : IVisitorTreeView<Configuration>
    {
        #region Constructor
        #endregion Constructor

        public object GetCellValue(TreeViewTypes type, string dataFieldName, Configuration target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    {
                        // Every Configuration shows the same fixed type label, whatever its
                        // content.
                        return "Template electrical";
                    }
                case "Name":
                    {
                        // The Name column shows the configuration's Typical value, not a name
                        // property.
                        return target.Typical;
                    }
            }
            return null;
        }

        public IList GetChildObjects(TreeViewTypes type, Configuration target)
        {
            // A null target or a null collection gives an empty typed list rather than null, so
            // the tree can always enumerate children.
            return target?.ConfigurationTypicals?.ToList() ?? new System.Collections.Generic.List<ConfigurationTypical>();
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, Configuration target, object value)
        {
            throw new NotSupportedException();
        }

        public void GetCellError(string dataFieldName, Configuration target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
