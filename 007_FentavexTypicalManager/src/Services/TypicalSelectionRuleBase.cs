using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Links a software typical to a product's software module: each typical dropped on the module
    /// becomes a new selection of that typical in the module, in order. Unlinking takes the selection
    /// out of the module.
    /// </summary>
    internal abstract class TypicalSelectionRuleBase<TModule, TSelection> : TypedLinkStrategy<TModule, TypicalSoftware, TSelection>
        where TModule : ModuleSoftware where TSelection : SelectionTypicalSoftware
    {
        protected abstract string Caption { get; }

        protected abstract string Detail { get; }

        public override bool SequenceEnabled => true;

        protected override string CategoryLabel => Caption;

        protected override string TypeLabel => Detail;

        protected override bool CanLink2(TModule owner, ILinked link) => false;

        protected override IList<ILinked> FilterLinks(TModule owner, IList<TypicalSoftware> links) => owner.IsDeleted ? new List<ILinked>() : links.Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(TModule owner) => owner.SelectionTypicalSoftwares;

        protected override ILinked CreateLink(TModule owner, TypicalSoftware link)
        {
            var selection = (TSelection)Activator.CreateInstance(typeof(TSelection), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { owner.Session }, null);
            selection.Typical = link;
            return selection;
        }

        protected override TModule GetOwner22222222(TypicalSoftware link) => null;

        public override string GetLinkDescription(TModule owner, TypicalSoftware link) => $"{TypeLabel}: {link}";
    }
}
