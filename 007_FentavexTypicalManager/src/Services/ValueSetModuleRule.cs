/*
 * Links modules to a value set by setting the module's ValueSet property instead of adding to a
 * child collection. That is why GetChildCollection returns null and the owner is read back from
 * the module.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Links modules to a value set (a module holds one). Unlinking keeps the values the value set gave the module's
    /// attributes when the link option asks to persist them, and clears them otherwise.
    /// </summary>
    internal sealed class ValueSetModuleRule : TypedLinkStrategy<ValueSet, ModuleBase, ModuleBase>
    {
        public override bool SequenceEnabled => false;

        protected override string CategoryLabel => ResourceStrings.GetMessage(41088);

        protected override string TypeLabel => ResourceStrings.GetMessage(41111);

        protected override bool CanLink2(ValueSet owner, ILinked link) => link is ModuleBase;

        /// <summary>
        /// Modules already on this value set are dropped. Modules on another value set stay and are
        /// moved over by CreateLink.
        /// </summary>
        protected override IList<ILinked> FilterLinks(ValueSet owner, IList<ModuleBase> links) => links.Where(m => m.ValueSet != owner).Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(ValueSet owner) => null;

        protected override ILinked CreateLink(ValueSet owner, ModuleBase link)
        {
            link.ValueSet = owner;
            return link;
        }

        protected override ValueSet GetOwner22222222(ModuleBase link) => link.ValueSet;

        public override string GetLinkDescription(ValueSet owner, ModuleBase link) => $"{owner.Name}/{link.Name}";

        protected override void OnTypedLinksRemoved(ValueSet owner, IList<ModuleBase> links)
        {
            // A missing option or a null flag counts as not persisting, because of the comparison
            // with true.
            var persist = LinkOption.GetLinkOption<LinkOptionValueSetModuleBase>()?.PersistValuesInValueAttributes == true;
            foreach (var module in links)
            {
                if (persist)
                {
                    module.UpdateAttributeValues(owner);
                }
                else
                {
                    // ToList takes the configured attributes before any of them is cleared.
                    module.GetConfiguredAttributes(owner).ToList().ForEach(AttributeExtensions.Clear);
                }
                // The link is removed last, after the values were kept or cleared.
                module.ValueSet = null;
            }
        }
    }
}
