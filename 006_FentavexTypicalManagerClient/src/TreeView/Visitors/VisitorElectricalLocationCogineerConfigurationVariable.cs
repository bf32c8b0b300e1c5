/*
 * Tree-view visitor for ConfigurationVariable nodes, the attribute leaves under a TypicalInstance.
 * It shows a fixed "Attribute" type label together with the variable's name and value. It returns
 * no children and supports neither editing nor error lookup; both of those calls throw.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    class VisitorElectricalLocationCogineerConfigurationVariable : IVisitorTreeView<ConfigurationVariable>
    {
        #region Constructor
        #endregion Constructor

        public object GetCellValue(TreeViewTypes type, string dataFieldName, ConfigurationVariable target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    {
                        return "Attribute";
                    }
                case "Name":
                    {
                        return target.Name;
                    }
                case "Value":
                    {
                        // Value is passed through as stored, so the cell displays whatever object
                        // the variable holds.
                        return target.Value;
                    }
            }
            return null;
        }

        public IList GetChildObjects(TreeViewTypes type, ConfigurationVariable target)
        {
            // Variables never have children, so each call returns a new empty list.
            return new System.Collections.ArrayList();
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, ConfigurationVariable target, object value)
        {
            // Variables are shown read-only, and the tree must not try to commit edits to them.
            throw new NotSupportedException();
        }

        public void GetCellError(string dataFieldName, ConfigurationVariable target, ErrorInfo errorInfo)
        {
            throw new NotSupportedException();
        }
    }
}
