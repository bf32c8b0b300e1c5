/*
 * Gives every module details tree built on this base, whatever its module type, visitors for
 * attributes and selection typicals.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Visitors;

    internal abstract partial class TreeViewProductDetailsModuleBase<TModule>
    {
        private readonly VisitorProductDetailAttributeBase fAttributeBaseVisitor;
        private readonly VisitorProductDetailSelectionTypicalBase fSelectionTypicalBaseVisitor;
    }
}
