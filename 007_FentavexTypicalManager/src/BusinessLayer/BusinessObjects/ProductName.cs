/*
 * Represents a product name owned by a company standard. It reuses the text handling of TextItem
 * and adds only the owner link, its part of the two-step copy and a removal that checks before
 * deleting.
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
    /// A product name that library products choose from.
    /// </summary>
    public class ProductName : TextItem, IProductName, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "Product name";
        internal const string TYPE_ID_STRING = "PRODNAME";

        [Persistent("CompanyStandard"), Association("CompanyStandard-ProductName")]
        private CompanyStandard fCompanyStandard;

        public ProductName(Session session) : base(session) { }

        public ProductName(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// Removal applies the same checks as deletion; a null or empty message means the name may
        /// be removed.
        /// </summary>
        public string ValidateRemove() => ValidateDelete();

        /// <summary>
        /// Validation runs before Delete, so a blocked removal throws FunctionalException carrying
        /// the message and leaves the object in place.
        /// </summary>
        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// Copies the owner reference as it is; ResolveReferences, which runs afterwards, replaces
        /// it with the mapped standard.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProductName)source;
            var to = (ProductName)copy;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Assigned through the property so the CompanyStandard-ProductName association sees
            // the new owner.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
