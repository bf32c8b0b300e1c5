/*
 * Applies a change of selection to an electrical module. Root modules are left untouched. A
 * selected module is linked to a panel through the linker service from ServiceHub. An unselected
 * module has each of its electrical selection typicals deactivated, unless the module, its product
 * and its IO module all report Selected.
 */
using JetBrains.Annotations;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;


namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class ModuleElectricalExtensions
    {
        internal static void UpdateSelection([CanBeNull] this IModuleElectrical e)
        {
            if (e.IsRoot)
            {
                return;
            }

            // After linking, the method returns, so a selected module never has its typicals
            // deactivated.
            if (e.Selected)
            {
                e.DoLink();
                return;
            }

            if (e.IsParentSubModuleTypical())
            {
                return;
            }

            e.ProcessSelectionTypicals();
        }

        internal static void ProcessSelectionTypicals([CanBeNull] this IModuleElectrical e)
        {
            foreach (var t in e.SelectionTypicalElectricals)
            {
                t.DoDeactivate();
            }
        }

        private static void DoLink([CanBeNull] this IModuleElectrical e)
        {
            // An IO-linked module takes its IO module's panel and is linked even when it already
            // has one. Without a panel on the IO module, nothing is linked.
            if (e.IsLinkedToIo)
            {
                if (e.ModuleIo.Panel != null)
                {
                    ContextAccessor<ServiceHub>.ProviderHolder.LinkerService.Link(e.ModuleIo.Panel, e);
                }
            }
            else if (e.Product?.Panel != null)
            {
                // In the product case, the link is made only when the module has no panel yet, so
                // an existing panel is kept.
                if (e.Panel == null)
                {
                    ContextAccessor<ServiceHub>.ProviderHolder.LinkerService.Link(e.Product.Panel, e);
                }
            }
        }
        [Pure]
        private static bool IsParentSubModuleTypical([CanBeNull] this IModuleElectrical e) => e?.Selected == true &&
                                                                                             e.Product?.Selected == true &&
                                                                                             e.ModuleIo?.Selected == true;
    }
}
