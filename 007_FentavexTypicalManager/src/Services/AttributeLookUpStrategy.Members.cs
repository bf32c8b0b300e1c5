using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The allowed values of a look-up attribute: each link is an AllowedLookUpValue entry held by
    /// both the attribute and the list value.
    /// </summary>
    internal partial class AttributeLookUpStrategy
    {
        /// <summary>
        /// The unlink refuses a pair whose description is not empty; these links have none.
        /// </summary>
        protected override string GetLinkDescription(AttributeLookUp first, AttributeLookUpItemValueBase second) => string.Empty;

        protected override XPBaseCollection GetLinkCollection(ILinkedManyToMany sender)
            => sender is AttributeLookUp lookUp ? lookUp.AllowedLookUpValues : ((AttributeLookUpItemValueBase)sender).AllowedLookUpValues;

        protected override ILinked GetLinkedItem(ILinkedManyToMany sender, ILinkedManyToMany newItem)
        {
            var lookUp = sender as AttributeLookUp ?? (AttributeLookUp)newItem;
            return new AllowedLookUpValue(lookUp.Session) { AttributeLookUp = lookUp, LookUpListItem = (AttributeLookUpItemValueBase)(sender is AttributeLookUp ? newItem : sender) };
        }

        protected internal override ILinked GetReverseLinkedItem(ILinkedManyToMany sender, ILinked newItem) => newItem;

        protected override IList<ILinked> GetTargets(IList<AttributeLookUp> first, IList<AttributeLookUpItemValueBase> second)
            => first.SelectMany(a => a.AllowedLookUpValues).Where(v => second.Contains(v.AttributeLookUpItemValueBase)).Cast<ILinked>().ToList();
    }

    /// <summary>
    /// The tag structure formats chosen for a project: both sides hold each other.
    /// </summary>
    internal partial class TagStructureFormatRule
    {
        protected override string GetLinkDescription(Project first, TagStructureFormat second) => string.Empty;

        protected override XPBaseCollection GetLinkCollection(ILinkedManyToMany sender)
            => sender is Project project ? project.TagStructureFormats : ((TagStructureFormat)sender).Projects;

        protected override ILinked GetLinkedItem(ILinkedManyToMany sender, ILinkedManyToMany newItem) => newItem;

        protected internal override ILinked GetReverseLinkedItem(ILinkedManyToMany sender, ILinked newItem) => sender;

        /// <summary>
        /// A detached format stays in the company standard.
        /// </summary>
        protected override bool CanBeUnlinked(ILinkedOwner sender, ILinked item) => false;
    }

    internal sealed partial class TagCodeFormatRule
    {
        protected override bool IsLinkable(ILinked element) => element is TagCodeFormatItem;

        /// <summary>
        /// A tag code format is the root of its item tree.
        /// </summary>
        protected override bool HasType(ILinkedOwner element) => element is TagCodeFormat;
    }
}
