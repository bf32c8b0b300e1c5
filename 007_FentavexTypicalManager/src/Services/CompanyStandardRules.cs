using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// An object linked to its owner joins the owner's collection of its kind (the association declared on the object);
    /// unlinking takes it out.
    /// </summary>
    internal abstract class OwnedLinkRule<TOwner, T> : LinkedOwnerStrategy<TOwner, T> where TOwner : class, ILinkedOwner where T : ILinked
    {
        public override bool SequenceEnabled => false;

        protected override string CategoryLabel => typeof(TOwner).Name;

        protected override string TypeLabel => typeof(T).Name;

        protected override bool CanLink2(TOwner owner, ILinked link) => link is T;

        protected override IList<ILinked> FilterLinks(TOwner owner, IList<T> links) => links.Cast<ILinked>().ToList();

        protected override ILinked CreateLink(TOwner owner, T link) => link;

        protected override TOwner GetOwner22222222(T link) => link.GetOwner() as TOwner;

        public override string GetLinkDescription(TOwner owner, T link) => link.ToString();
    }

    /// <summary>
    /// A library object linked to a company standard joins the standard's collection of its kind.
    /// </summary>
    internal abstract class CompanyStandardRule<T> : OwnedLinkRule<CompanyStandard, T> where T : ILinked
    {
    }

    internal sealed class CompanyStandardManufacturerGroupRule : CompanyStandardRule<ManufacturerGroup>
    {
        protected override XPBaseCollection GetChildCollection(CompanyStandard owner) => owner.ManufacturerGroups;
    }

    internal sealed class CompanyStandardManufacturerRule : CompanyStandardRule<Manufacturer>
    {
        protected override XPBaseCollection GetChildCollection(CompanyStandard owner) => owner.Manufacturers;
    }

    /// <summary>
    /// A module made through a standard's module list (ModuleBuilder) joins the standard's modules.
    /// </summary>
    internal sealed class CompanyStandardModuleRule : CompanyStandardRule<ModuleBase>
    {
        protected override XPBaseCollection GetChildCollection(CompanyStandard owner) => owner.Modules;
    }
}
