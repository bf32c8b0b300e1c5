/*
 * A persisted link between one AttributeLookUp and one lookup item value, held through two XPO
 * associations. Callers reach the item through the LookUpListItem interface property, which reads
 * and writes the concrete AttributeLookUpItemValueBase field. After a transfer, AfterTransfer maps
 * both of the source's references through the ITransferInfo lookup. The AttributeLookUp also
 * serves as the owner for ILinked, and it supplies OwnerDefinitionId. Registration of
 * configuration changes is handed to AlwaysChanged.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using System.Collections.Generic;
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [Persistent]
    public class AllowedLookUpValue : FentavexGuid, IAllowedLookUpValue, ILinked
    {
        /// <summary>
        /// Display text returned by TypeDisp.
        /// </summary>
        private const string TYPE_DISPLAY_STRING = "Allowed lookup values";

        public AllowedLookUpValue(Session session) : base(session)
        {
        }

        public AllowedLookUpValue(Session session, FentavexBase objValue, ITransferInfo pvTransferInfo) : base(session, objValue, pvTransferInfo)
        {
        }

        public override string TypeDisp
        {
            get { return TYPE_DISPLAY_STRING; }
        }

        public override List<string> ConfigurationProperties
        {
            get
            {
                // A new empty list is built on each read, so no property counts as a configuration
                // property and changes callers make to the list are not kept.
                return new List<string>();
            }
        }

        /// <summary>
        /// Explicit implementation that exposes the same association through its interface type.
        /// </summary>
        IAttributeLookUp IAllowedLookUpValue.AttributeLookUp { get { return AttributeLookUp; } }


        [Persistent, Association("AttributeLookUp-AllowedLookUpValues")]
        public AttributeLookUp AttributeLookUp { get; set; }

        [NonPersistent]
        public ILookUpListItem LookUpListItem { get { return AttributeLookUpItemValueBase; } set { AttributeLookUpItemValueBase = (AttributeLookUpItemValueBase)value; } }
        [Persistent, Association("AllowedLookUpItemValue-AllowedLookUpValues")]
        public AttributeLookUpItemValueBase AttributeLookUpItemValueBase { get; private set; }


        protected override void AfterTransfer(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.AfterTransfer(source, transferInfo);

            AllowedLookUpValue sourceValue = source as AllowedLookUpValue;
            // When the source is not an AllowedLookUpValue, only the base transfer runs.
            if (sourceValue == null)
                return;

            // Each reference is resolved through transferInfo instead of being copied from the
            // source.
            AttributeLookUp = transferInfo.LookUpItem<AttributeLookUp>(sourceValue.AttributeLookUp);
            // This assignment goes through LookUpListItem, so the cast in its setter applies to
            // the resolved item.
            LookUpListItem = transferInfo.LookUpItem<ILookUpListItem>(sourceValue.LookUpListItem);
        }

        public System.Guid OwnerDefinitionId
        {
            get
            {
                // Throws NullReferenceException when AttributeLookUp has not been set.
                return this.AttributeLookUp.DefinitionId;
            }
        }

        public ILinkedOwner GetOwner()
        {
            return AttributeLookUp;
        }

        /// <summary>
        /// Number for listing order
        /// </summary>
        public int SequenceNumber
        {
            get
            {
                // Returns a fixed 0, so all instances tie when they are sorted by this number.
                return 0;
            }
        }

        public override bool RegisterConfigurationChange(IConfigurationChangeRegisterService configurationChangeRegisterService)
        {
            return configurationChangeRegisterService.AlwaysChanged();
        }

        #region IAllowedLookUpValue
        /// <summary>
        /// Explicit interface member that forwards to the base Delete.
        /// </summary>
        void IAllowedLookUpValue.Delete()
        {
            base.Delete();
        }
        #endregion
    }
}
