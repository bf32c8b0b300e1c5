using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A library object linked to a company standard joins the standard's collection of its kind (the association
    /// declared on the object); unlinking takes it out.
    /// </summary>
    internal abstract class CompanyStandardRule<T> : LinkedOwnerStrategy<CompanyStandard, T> where T : ILinked
    {
        public override bool SequenceEnabled => false;

        protected override string CategoryLabel => nameof(CompanyStandard);

        protected override string TypeLabel => typeof(T).Name;

        protected override bool CanLink2(CompanyStandard owner, ILinked link) => link is T;

        protected override IList<ILinked> FilterLinks(CompanyStandard owner, IList<T> links) => links.Cast<ILinked>().ToList();

        protected override ILinked CreateLink(CompanyStandard owner, T link) => link;

        protected override CompanyStandard GetOwner22222222(T link) => link.GetOwner() as CompanyStandard;

        public override string GetLinkDescription(CompanyStandard owner, T link) => link.ToString();
    }

    internal sealed class CompanyStandardManufacturerGroupRule : CompanyStandardRule<ManufacturerGroup>
    {
        protected override XPBaseCollection GetChildCollection(CompanyStandard owner) => owner.ManufacturerGroups;
    }

    internal sealed class CompanyStandardManufacturerRule : CompanyStandardRule<Manufacturer>
    {
        protected override XPBaseCollection GetChildCollection(CompanyStandard owner) => owner.Manufacturers;
    }
}
