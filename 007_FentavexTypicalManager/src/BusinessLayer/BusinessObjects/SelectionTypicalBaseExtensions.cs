using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The module a typical's selection belongs to, under the names the client asks for it: the parent row of the
    /// selection in a product's tree, and the library data (such as DerivedFromTypical) of the selection.
    /// </summary>
    public static class SelectionTypicalBaseExtensions
    {
        public static ModuleBase GetParentModule(this ISelectionTypicalBase selection) => ((SelectionTypicalBase)selection).Module;

        public static ModuleBase GetLibraryInfoData(this ISelectionTypicalBase selection) => selection.GetParentModule();
    }
}
