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
    internal abstract class TypicalSelectionRuleBase<TModule, TSelection> : SelectionRuleBase<TModule, TypicalSoftware, TSelection>
        where TModule : ModuleSoftware where TSelection : SelectionTypicalSoftware
    {
        protected override XPBaseCollection GetChildCollection(TModule owner) => owner.SelectionTypicalSoftwares;
    }

    /// <summary>
    /// Links an electrical typical to an electrical module (a typical dropped on the module, a module made from
    /// typicals): each becomes a new selection of that typical in the module.
    /// </summary>
    internal sealed class ElectricalSelectionRule : SelectionRuleBase<ModuleElectrical, TypicalElectrical, SelectionTypicalElectrical>
    {
        protected override string Caption => ResourceStrings.GetMessage(37195);

        protected override string Detail => ResourceStrings.GetMessage(34289);

        protected override XPBaseCollection GetChildCollection(ModuleElectrical owner) => owner.SelectionTypicalElectricals;
    }

    /// <summary>
    /// A typical linked to a module becomes a new selection of that typical in the module, in order.
    /// </summary>
    internal abstract class SelectionRuleBase<TModule, TTypical, TSelection> : TypedLinkStrategy<TModule, TTypical, TSelection>
        where TModule : ModuleBase where TTypical : TypicalBase where TSelection : SelectionTypicalBase
    {
        protected abstract string Caption { get; }

        protected abstract string Detail { get; }

        public override bool SequenceEnabled => true;

        protected override string CategoryLabel => Caption;

        protected override string TypeLabel => Detail;

        protected override bool CanLink2(TModule owner, ILinked link) => false;

        protected override IList<ILinked> FilterLinks(TModule owner, IList<TTypical> links) => owner.IsDeleted ? new List<ILinked>() : links.Cast<ILinked>().ToList();

        protected override ILinked CreateLink(TModule owner, TTypical link)
        {
            var selection = (TSelection)Activator.CreateInstance(typeof(TSelection), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { owner.Session }, null);
            selection.Typical = link;
            return selection;
        }

        protected override TModule GetOwner22222222(TTypical link) => null;

        public override string GetLinkDescription(TModule owner, TTypical link) => $"{TypeLabel}: {link}";
    }
}
