/*
 * Builds an electrical-location tree whose top level comes from the EecOne locations of the
 * project given as the root object.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewElectricalLocationEecOne : TreeViewElectricalLocation
    {
        internal TreeViewElectricalLocationEecOne(Fentavex.TypicalManager.Common.UI.Enums.TreeViewTypes treeViewType, Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase rootObject) : base(treeViewType, rootObject) { }
        protected override System.Collections.IList GetRootObjects(Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project project;
            // Unlike the AutoCAD and SeeElectrical views, this casts to the concrete Project class
            // rather than the IProject interface.
            Guard.Cast<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project>(rootObject, out project);
            // ToList copies the locations into a list matching the IList return type.
            return System.Linq.Enumerable.ToList<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ElectricalLocation>(ElectricalLocationService.GetEecOneElectricalLocations(project));
        }
    }
}
