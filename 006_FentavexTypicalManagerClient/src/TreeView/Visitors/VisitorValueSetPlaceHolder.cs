/*
 * Lets a tree view cell show and change the value set attached to a placeholder's product.
 * GetCellValue exposes the placeholder's value set and basic text, and throws for any other
 * column. Whatever the column, SetCellValue first detaches the product's current value set and
 * then links the new one through the linker service. Choosing a value set in the cell therefore
 * replaces the link, and choosing nothing removes it. The node has no children and does not
 * support cell error lookup.
 */
using System;
using System.Collections;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    public class VisitorValueSetPlaceHolder : IVisitorTreeView<IValueSetPlaceHolder>
    {
        #region Constructors

        public VisitorValueSetPlaceHolder(ILinkerService linkService, IValueSetHelper valueSetHelper)
        {
            // Both dependencies are passed through CheckForNotNull before being stored, each with
            // its interface name as the label.
            linkService.CheckForNotNull(nameof(ILinkerService));
            valueSetHelper.CheckForNotNull(nameof(IValueSetHelper));

            LinkerService = linkService;
            ValueSetHelper = valueSetHelper;
        }
        
        #endregion
        #region properties
        private ILinkerService LinkerService { get; }
        private IValueSetHelper ValueSetHelper { get; }
        #endregion
        #region Implementation of IVisitorTreeView<in IValueSetPlaceHolder>

        public object GetCellValue(TreeViewTypes type, string dataFieldName, IValueSetPlaceHolder target)
        {
            switch (dataFieldName)
            {
                case "TypeDisp":
                    return target.TypeDisp;
                case "ConfigurationTokens" :
                    return target.ValueSet;
                case "Name":
                    return target.Name;
                case "Description":
                    return target.Description;
                case "SequenceNumber":
                    return null;
                default:
                    // Unlike the other visitors, this one throws for an unexpected column instead
                    // of returning null, so the tree's columns must match these cases.
                    throw new NotSupportedException();
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, IValueSetPlaceHolder target, object value)
        {
            // Both removal and linking need target.Product, so with no product this method changes
            // nothing.
            var tValueSet = target.Product?.ValueSet;
            
            // delete current attached value set
            if (tValueSet != null)
            {
                // Clearing the cell goes through ValueSetHelper.UnlinkValueSetFromModule, while
                // replacing it only unlinks the old value set through LinkerService. For example,
                // choosing B while A is attached unlinks A and then links B below.
                if (value == null)
                {
                    ValueSetHelper.UnlinkValueSetFromModule(target.Product);
                }
                else
                {
                    LinkerService.UnLink(tValueSet, target.Product);
                }
            }

            // attach new value set
            if (value != null && target.Product != null)
            {
                // The value is cast with `as`, so an object that is not an ILinkedOwner reaches
                // Link as null.
                LinkerService.Link(value as ILinkedOwner, target.Product);
            }
        }

        public IList GetChildObjects(TreeViewTypes type, IValueSetPlaceHolder target)
        {
            // value set placeholder does not have any children
            return new ArrayList();
        }

        public void GetCellError(string dataFieldName, IValueSetPlaceHolder target, ErrorInfo errorInfo)
        {
            // Callers must not ask this node type for cell errors.
            throw new NotSupportedException();
        }

        #endregion
    }
}
