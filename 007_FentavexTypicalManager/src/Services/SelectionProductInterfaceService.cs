using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Keeps an instance product interface in the collection of its selected product interface.
    /// </summary>
    internal static class SelectionProductInterfaceService
    {
        internal static void BuildLinksSelectionPi(InstanceSelectionProductInterfaceDE instance, SelectionProductInterface selection)
        {
            if (selection != null && !selection.InstanceSelectionProductInterfaces.Contains(instance)) selection.InstanceSelectionProductInterfaces.Add(instance);
        }

        /// <summary>
        /// A copied instance points at the copy of its product interface when the transfer copied that too.
        /// </summary>
        internal static void BuildLinksSelectionPi(InstanceSelectionProductInterfaceDE instance, IFentavexBase source, ITransferInfo transferInfo)
        {
            var selection = instance.SelectionProductInterface;
            if (selection == null) return;
            instance.SelectionProductInterface = transferInfo.LookUpItem(selection) ?? selection;
            BuildLinksSelectionPi(instance, instance.SelectionProductInterface);
        }
    }
}
