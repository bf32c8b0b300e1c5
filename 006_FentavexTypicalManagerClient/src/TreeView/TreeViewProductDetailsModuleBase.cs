using System.Collections;
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Interface.BusinessLayer.Attribute;
    using Interface.BusinessLayer.BusinessObject;
    using Utils;
    using Visitors;

    /// <summary>The TreeView Class for the Module Base on the product details form.</summary>
    /// <typeparam name="TModule">Used for IO and Logical</typeparam>
    internal abstract partial class TreeViewProductDetailsModuleBase<TModule>
            : TreeViewProductDetailsBase<TModule>
            where TModule : IModuleBase
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="TreeViewProductDetailsModuleBase{TModule}" /> class.
        /// </summary>
        /// <param name="detailVisitor">Defines how to manage the Module Item  object.</param>
        /// <param name="compositionProvider">Creates a new UI control for editing the property value.</param>
        protected TreeViewProductDetailsModuleBase(IVisitorTreeView<TModule> detailVisitor, IProductConfigurationCompositionProvider compositionProvider)
                : base(detailVisitor, compositionProvider)
        {
            // Both visitors are built here rather than injected, so the IO, logical and Scada
            // trees all share the same attribute and typical selection handling.
            fAttributeBaseVisitor = new VisitorProductDetailAttributeBase();
            fSelectionTypicalBaseVisitor = new VisitorProductDetailSelectionTypicalBase();
        }

        #endregion
        #region Methods

        /// <summary>
        ///   Gets the cell value.
        /// </summary>
        /// <param name="dataFieldName">Name of the data field.</param>
        /// <param name="target">The target(Row) object.</param>
        /// <returns></returns>
        protected override object DoGetCellValue(string dataFieldName, object target)
        {
            // A row that implements both interfaces is handled as an attribute, since the first
            // matching case wins. Any other row type gets null as its cell value.
            switch (target)
            {
                case IAttributeBase _:
                    return fAttributeBaseVisitor.GetCellValue(TreeViewType, dataFieldName, target);
                case ISelectionTypicalBase _:
                    return fSelectionTypicalBaseVisitor.GetCellValue(TreeViewType, dataFieldName, target);
            }

            return null;
        }

        /// <summary>
        ///   Gets the child objects for a specified row.
        /// </summary>
        /// <param name="target">The target row object.</param>
        /// <returns>Child objects or null if there are none</returns>
        protected override IList GetChildObjects(object target)
        {
            switch (target)
            {
                case IAttributeBase _:
                    return fAttributeBaseVisitor.GetChildObjects(TreeViewType, target);
                case ISelectionTypicalBase _:
                    return fSelectionTypicalBaseVisitor.GetChildObjects(TreeViewType, target);
            }

            // Unlike DoGetCellValue, rows that are neither attributes nor typical selections are
            // passed on to the base class to find their children.
            return base.GetChildObjects(target);
        }

        #endregion
    }
}
