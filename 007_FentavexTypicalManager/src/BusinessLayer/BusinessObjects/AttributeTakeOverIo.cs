/*
 * Defines the take-over attribute that draws its value from I/O data. The channel number is stored
 * in the base AdditionalType field, and the I/O value type is stored in ReferenceType. It is
 * treated as a channel attribute when a channel is set or the main I/O type is Parallel. The save
 * checks run in order, and the first failure wins: base checks, then the value type, then the
 * channel checks.
 */
using DevExpress.Xpo;
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.OwnTable)]
    public class AttributeTakeOverIo : AttributeTakeOver, IAttributeTakeOverIo {
        #region Properties
        private const string TYPE_DISPLAY_STRING = "Take over I/O attribute";

        internal const string TYPE_ID_STRING = "ATTTOIO";

        #endregion Properties

        #region Constructors
        internal AttributeTakeOverIo(Session session) : base(session) { }

        internal AttributeTakeOverIo(Session session, AttributeTakeOverIo source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        #endregion Constructors

        #region NotPersistantAttributes
        /// <summary>
        /// Shares storage with AdditionalType, so setting it on a root also triggers the forced
        /// commit there.
        /// </summary>
        [NonPersistent]
        public int? ChannelNumber { get => AdditionalType; set => AdditionalType = value; }

        /// <summary>
        /// True for a Parallel type even without a channel number, and that case is then rejected
        /// in GetValidationTextOnSave.
        /// </summary>
        public bool IsTakeOverIoChannel => 
            ChannelNumber != null || this.GetTakeOverIoMainType() == TakeOverIoMainType.Parallel;

        #endregion NotPersistantAttributes

        public override string TypeDisp => "Take over I/O attribute";

        public override string TypeId => "ATTTOIO";

        /// <summary>
        /// With channel 3 this gives "ChannelNumber 3/" followed by the I/O text. A Parallel
        /// attribute with no channel gives "ChannelNumber /" followed by the I/O text.
        /// </summary>
        protected internal override string ComputeTypeAsString() =>
            IsTakeOverIoChannel
                ? $"{nameof(ChannelNumber)} {ChannelNumber}/{this.GetTakeOverIoText()}"
                : $"{this.GetTakeOverIoText()}";


        /// <summary>
        /// Returns the first error message found, or an empty string when the attribute is valid.
        /// </summary>
        public override string GetValidationTextOnSave() {
            var resultParent = base.GetValidationTextOnSave();
            if (resultParent.IsNotNullOrEmpty()) {
                return resultParent;
            }
            
            // ReferenceType must be a defined AttributeIoType value; any other integer fails
            // before the channel checks run.
            if (!Enum.IsDefined(typeof(AttributeIoType), ReferenceType)) {
                return "Invalid referenced value type";
            }

            if (IsTakeOverIoChannel) {
                if (ChannelNumber == null) {
                    return "Channel number has to be set!";
                }
            }

            // Zero is allowed; only values below zero are rejected.
            if (ChannelNumber != null) {
                if (ChannelNumber.Value < 0) {
                    return "Negative numbers for the channel number are not allowed.";
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Asserts that the attribute is not a root, then copies into a fresh instance in the same
        /// session.
        /// </summary>
        public override ICopyable Copy() {
            FentavexBaseHelper.AssertArgument(!IsRoot, "CanÂ´t copy attribute take over ioconfiguration as root!");
            return Copy(new AttributeTakeOverIo(Session));
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner) => this.GetTakeOverIoValue(owner);


    }
}
