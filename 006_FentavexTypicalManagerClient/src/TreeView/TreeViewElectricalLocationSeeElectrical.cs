/*
 * Builds an electrical-location tree whose top level comes from the SeeElectrical locations of the
 * project given as the root object.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    public class TreeViewElectricalLocationSeeElectrical : TreeViewElectricalLocation
    {
        /// <summary>
        /// This constructor is public, while the AutoCAD and EecOne variants keep theirs internal.
        /// </summary>
        public TreeViewElectricalLocationSeeElectrical(Fentavex.TypicalManager.Common.UI.Enums.TreeViewTypes treeViewType, Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase rootObject) : base(treeViewType, rootObject) { }
        protected override System.Collections.IList GetRootObjects(Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase rootObject)
        {
            Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject project;
            // The root object is obtained as an IProject through Guard.Cast's out parameter.
            Guard.Cast<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject>(rootObject, out project);
            return System.Linq.Enumerable.ToList<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ElectricalLocation>(ElectricalLocationService.GetSeeElectricalElectricalLocations(project));
        }
    }
}
