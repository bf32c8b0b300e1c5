/*
 * Builds an electrical-location tree whose top level comes from the AutoCAD locations of the
 * project given as the root object.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewElectricalLocationAutoCAD : TreeViewElectricalLocation
    {
        internal TreeViewElectricalLocationAutoCAD(Fentavex.TypicalManager.Common.UI.Enums.TreeViewTypes treeViewType, Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase rootObject) : base(treeViewType, rootObject) { }
        protected override System.Collections.IList GetRootObjects(Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject project;
            // The root object is read as an IProject through Guard.Cast's out parameter before the
            // service is queried.
            Guard.Cast<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject>(rootObject, out project);
            // ToList materialises the service result into a list, meeting the IList return type.
            return System.Linq.Enumerable.ToList<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ElectricalLocation>(ElectricalLocationService.GetAutoCADElectricalLocations(project));
        }
    }
}
