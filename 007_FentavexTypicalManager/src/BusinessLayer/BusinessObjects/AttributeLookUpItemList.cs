/*
 * Base for look-up lists that attributes pick values from; each list belongs to one company
 * standard through an XPO association. Subclasses supply the items and their texts, and the base
 * builds the rest from GetListItems. InUse, ValidateDelete, ValidateRemove and Remove all rest on
 * each item's own in-use check. Copying runs in two steps: TransferFields copies the name and the
 * standard reference, then ResolveReferences swaps that reference for the one transferInfo maps it
 * to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A list of values attributes of the look-up kind choose from.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public abstract class AttributeLookUpItemList : FentavexOid, IAttributeLookUpItemList, ICopyable, IRemovable
    {
        [Persistent("Name")]
        private string fName;
        [Persistent("CompanyStandard"), Association("CompanyStandard-AttributeLookUpItemList")]
        private CompanyStandard fCompanyStandard;

        protected AttributeLookUpItemList(Session session) : base(session) { }

        protected AttributeLookUpItemList(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        public abstract string TypeAsString { get; }
        public abstract string UnitAsString { get; }
        public abstract List<string> GetItemTexts();
        public abstract List<ILookUpListItem> GetListItems();
        public abstract ILookUpListItem ListItemById(Guid id);
        public abstract ILookUpListItem ListItemByValue(string value);
        /// <summary>
        /// Both properties call the abstract builders on every read. In the numeric list, each read
        /// builds a new sorted list, so a caller that loops should keep the result.
        /// </summary>
        public IEnumerable<ILookUpListItem> ListItems => GetListItems();
        public IList<string> ListValues => GetItemTexts();

        public IList<string> GetListValues() => ListValues;
        /// <summary>
        /// True as soon as one item reports use. An empty list is never in use, so it always passes
        /// this check.
        /// </summary>
        public bool InUse => GetListItems().Any(i => i.IsInUse());
        public Guid DefinitionId => GlobalId;
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;
        public abstract ICopyable Copy();
        /// <summary>
        /// The destination must be an AttributeLookUpItemList or the cast throws. No
        /// ResolveReferences call follows, so the copy keeps the very same CompanyStandard
        /// reference as the source.
        /// </summary>
        public ICopyable Copy(ICopyable destination)
        {
            var copy = (AttributeLookUpItemList)destination;
            TransferFields(this, copy, null);
            return copy;
        }
        /// <summary>
        /// A non-empty message means the delete is refused, and Remove turns that message into a
        /// FunctionalException; otherwise the base decides.
        /// </summary>
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();
        public string ValidateRemove() => ValidateDelete();

        /// <summary>
        /// Deletes the list, as the selection list screen's delete does; a list with a value in use stays.
        /// </summary>
        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        ICompanyStandard IAttributeLookUpItemList.CompanyStandard => CompanyStandard;

        /// <summary>
        /// Assigns the backing fields directly rather than through SetPropertyValue. Subclasses
        /// call this base first and then copy their own fields.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeLookUpItemList)source;
            var to = (AttributeLookUpItemList)copy;
            to.fName = from.fName;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Only a set reference is mapped; a list without a standard keeps null.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
