/*
 * Holds rules for module items linked to a module IO (documents, electrical and software items)
 * plus two typical selection rules that only set their caption and detail. ModuleIoLinkRule<T>
 * admits a batch only when every item is a typed link, and it uses each item itself as the link.
 * On a change or a removal it pushes the update to every master of the item's owning product, on
 * the module IO there with the same ModuleKey. Subclasses supply the two hooks that do the
 * pushing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class ModuleIoLinkRule<T> : LinkedOwnerStrategy<ModuleIo, T> where T : IModuleBase
    {
        /// <summary>
        /// Called for each master's matching module IO when links change;
        /// ConnectItemToModuleOfProduct is called when they are removed.
        /// </summary>
        protected abstract void RemoveLinkedProduct(ModuleIo module, Product product, T linked);
        protected abstract void ConnectItemToModuleOfProduct(ModuleIo module, Product product, T linked);

        public override bool SequenceEnabled => false;

        protected override bool CanLink2(ModuleIo module, ILinked linked) => false;
        protected override IList<ILinked> FilterLinks(ModuleIo module, IList<T> lisLinked)
        {
            VerifyState();
            var resultLisLinked = new List<ILinked>();
            foreach (var item in lisLinked)
            {
                // All or nothing: one item that is not a typed link sets FailureMessage and
                // empties the result, so for a, b, bad nothing is linked even though a and b were
                // already collected.
                if (!TypedLinkStrategy<ModuleIo, T, T>.IsTypedLink((ILinked)item))
                {
                    FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
                    return new List<ILinked>();
                }

                resultLisLinked.Add((ILinked)item);
            }
            return resultLisLinked;
        }
        /// <summary>
        /// The incoming item is itself the link; no copy is made, unlike the derived copies in the
        /// attribute rules.
        /// </summary>
        protected override ILinked CreateLink(ModuleIo module, T linked) => (ILinked)linked;
        protected override void OnTypedLinksChanged(ModuleIo module, IList<T> list, IList<T> affiliateIoForSpare)
        {
            // Changes on a derived product stay local; only a non-derived product passes them to
            // its masters.
            if (module.Product.IsDerived)
                return;

            foreach (var item in list)
            {
                // The item's owner must be a Product, otherwise the cast throws
                // InvalidCastException.
                var products = RootProviderLocator.GetMasters((Product)item.GetOwner());
                foreach (Product pro in products)
                {
                    var product = pro;
                    // First throws InvalidOperationException when a master has no module IO with
                    // this ModuleKey, which stops the loop part-way.
                    var proIoModule = product.ModuleIos.First(e => e.ModuleKey == module.ModuleKey);
                    RemoveLinkedProduct(proIoModule, product, item);
                }
            }
        }

        protected override void OnTypedLinksRemoved(ModuleIo module, IList<T> list)
        {
            // A module without a product does not stop here and goes on to propagate; only a
            // derived product returns early.
            if (module.Product != null && module.Product.IsDerived)
                return;

            foreach (var item in list)
            {
                var products = RootProviderLocator.GetMasters((Product)item.GetOwner());
                foreach (Product pro in products)
                {
                    var product = pro;
                    var proIoModule = product.ModuleIos.First(e => e.ModuleKey == module.ModuleKey);
                    ConnectItemToModuleOfProduct(proIoModule, product, item);
                }
            }
        }

        public override string GetLinkDescription(ModuleIo module, T linked) => String.Empty;
    }

    internal partial class ModuleDocumentRule : ModuleIoLinkRule<ModuleDocument>
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(37402);
        protected override string TypeLabel => ResourceStrings.GetMessage(37433);
    }

    internal partial class ModuleElectricalRule : ModuleIoLinkRule<ModuleElectrical>
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(34289);
        protected override string TypeLabel => ResourceStrings.GetMessage(37433);
    }

    internal partial class ModuleSoftwareRule : ModuleIoLinkRule<ModuleSoftware>
    {
        protected override string CategoryLabel => ResourceStrings.GetMessage(37450);
        protected override string TypeLabel => ResourceStrings.GetMessage(37433);
    }

    internal class LogicalSelectionRule : TypicalSelectionRuleBase<ModuleLogical, SelectionTypicalLogical>
    {
        protected override string Caption => ResourceStrings.GetMessage(37481);
        protected override string Detail => ResourceStrings.GetMessage(37532);
    }

    internal class ScadaSelectionRule : TypicalSelectionRuleBase<ModuleScada, SelectionTypicalScada>
    {
        protected override string Caption => ResourceStrings.GetMessage(37481);
        protected override string Detail => ResourceStrings.GetMessage(37532);
    }
}
