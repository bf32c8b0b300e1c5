using System.Collections;
using System.Collections.Generic;
namespace Fentavex.TypicalManager.Client.TreeView
{
    using BusinessLayer.BusinessObjects;
    using Common.UI.Enums;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.BusinessObject;
    using Utils;
    using Visitors;
    using System.Linq;
    using Fentavex.TypicalManager.Services;

    /// <summary>Description of the SoftwareLocationTreeViewCollection.</summary>
    internal partial class TreeViewSoftwareLocation
            : TreeViewCollection
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TreeViewSoftwareLocation" /> class.
        /// </summary>
        /// <param name="treeViewType">Type of the tree view.</param>
        /// <param name="rootObject">The root object.</param>
        /// <param name="manufacturer"></param>
        internal TreeViewSoftwareLocation(TreeViewTypes treeViewType, IFentavexBase rootObject, string manufacturer, ILocationLevelProvider softwareLocationService)
                : base(treeViewType, rootObject)
        {
            // The three visitors are created once per tree, and each one serves exactly one group
            // of row types in the switches below.
            fSoftwareLocationVisitor = new VisitorSoftwareLocationSoftwareLocation();
            fTemplateSoftwareVisitor = new VisitorSoftwareLocationTemplateSoftware();
            fSelectionTypicalVisitor = new VisitorSoftwareLocationSelectionTypicalSoftware();
            // The manufacturer is passed to the location service and decides which locations the
            // root list contains.
            Manufacturer = manufacturer;
            // The service is asserted here because GetRootObjects needs it on every root load.
            SoftwareLocationService = softwareLocationService.AssertConstructorParameter(nameof(SoftwareLocationService));
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Gets the cell value.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="target">The target(Row) object.</param>
        /// <returns></returns>
        protected override object GetCellValue(string dataFieldName, object target)
        {
            // SoftwareLocation and TemplateSoftware are matched on concrete classes and typical
            // selections on interfaces. Rows that match no case show no value.
            switch (target)
            {
                case SoftwareLocation _:
                    return fSoftwareLocationVisitor.GetCellValue(TreeViewType, dataFieldName, target);
                case TemplateSoftware _:
                    return fTemplateSoftwareVisitor.GetCellValue(TreeViewType, dataFieldName, target);
                case ISelectionTypicalLogical _:
                case ISelectionTypicalScada _:
                    // Multi level was implemented for logical software
                    return fSelectionTypicalVisitor.GetCellValue(TreeViewType, dataFieldName, target);
            }

            return null;
        }

        /// <summary>
        ///   Gets the child objects for a specified row.
        /// </summary>
        /// <param name="target">The target row object.</param>
        /// <returns>Child Objects or null if there are none</returns>
        protected override IList GetChildObjects(object target)
        {
            // A null result tells the tree the row has no children, so expansion stops at any row
            // type not listed here.
            switch (target)
            {
                case SoftwareLocation _:
                    return fSoftwareLocationVisitor.GetChildObjects(TreeViewType, target);
                case TemplateSoftware _:
                    return fTemplateSoftwareVisitor.GetChildObjects(TreeViewType, target);
                case ISelectionTypicalLogical _:
                case ISelectionTypicalScada _:
                    // Multi level was implemented for logjcal software
                    return fSelectionTypicalVisitor.GetChildObjects(TreeViewType, target);
            }

            return null;
        }

        /// <summary>
        ///   Sets the cell value.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="target">The target(Row) object.</param>
        /// <param name="value">The value.</param>
        protected override void SetCellValue(string dataFieldName, object target, object value)
        {
            // An edit on a row type not listed here is dropped without notice.
            switch (target)
            {
                case SoftwareLocation _:
                    fSoftwareLocationVisitor.SetCellValue(TreeViewType, dataFieldName, target, value);
                    break;
                case TemplateSoftware _:
                    fTemplateSoftwareVisitor.SetCellValue(TreeViewType, dataFieldName, target, value);
                    break;
                case ISelectionTypicalLogical _:
                case ISelectionTypicalScada _:
                    // Multi level was implemented for logjcal software
                    fSelectionTypicalVisitor.SetCellValue(TreeViewType, dataFieldName, target, value);
                    break;
            }
        }

        /// <summary>
        /// Gets the cell error.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="target">The target(Row) object.</param>
        /// <param name="info">The ErrorInfo object that holds the warning or error condition that has occurred.</param>
        protected override void GetCellError(string dataFieldName, object target, ErrorInfo info)
        {
            // Only software location rows report errors. For every other row the ErrorInfo is left
            // unchanged.
            if (target is SoftwareLocation)
            {
                fSoftwareLocationVisitor.GetCellError(dataFieldName, target, info);
            }
        }

        /// <summary>
        /// Gets the root TreeList objects.
        /// The returned object is later returned to the GetChildObjects method to get the children for the object.
        /// </summary>
        /// <param name="rootObject">The root object.</param>
        /// <returns>List of location objects</returns>
        protected override IList GetRootObjects(IFentavexBase rootObject)
        {
            // The root is checked to be an IProject before the cast on the next line.
            rootObject.AssertConstructorParameter(nameof(rootObject), typeof(IProject));
            var project = (IProject)rootObject;

            // The tree type picks between logical and Scada locations, and any other type yields
            // no roots. ToList turns the result into the IList the tree expects.
            switch (TreeViewType)
            {
                case TreeViewTypes.SoftwareLocationLogical:
                    return SoftwareLocationService.GetLogicalLocations(project, Manufacturer).ToList();
                case TreeViewTypes.SoftwareLocationScada:
                    return SoftwareLocationService.GetScadaLocations(project, Manufacturer).ToList();
            }

            return null;
        }

        #endregion
    }
}
