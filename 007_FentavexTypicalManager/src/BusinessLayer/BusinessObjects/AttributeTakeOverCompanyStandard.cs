/*
 * Defines the take-over attribute whose original value is the name of the current company
 * standard. It gets the name from CompanyStandardAccessor and ignores the owning container. Its
 * type text is the attribute's own Name, and only non-root instances can be copied.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.OwnTable)]
    public class AttributeTakeOverCompanyStandard : AttributeTakeOver, IAttributeTakeOverCompanyStandard {

        #region Properties
        internal const string TYPE_ID_STRING = "ATTRIBCS";

        private const string TYPE_DISPLAY_STRING = "Take over company standard setting attribute";
        #endregion Properties

        #region Constructors
        public AttributeTakeOverCompanyStandard(Session session) : base(session) { }

        public AttributeTakeOverCompanyStandard(Session session, AttributeTakeOver source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
        #endregion Constructors
        #region NotPersistantAttributes
        #endregion NotPersistantAttributes

        public override string TypeDisp => "Take over company standard setting attribute";

        public override string TypeId => "ATTRIBCS";

        /// <summary>
        /// Unlike its sibling classes, the type text has no prefix; it is just the attribute name.
        /// </summary>
        protected internal override string ComputeTypeAsString() => $"{Name}";

        /// <summary>
        /// Asserts that the attribute is not a root, then hands a fresh instance in the same
        /// session to the base Copy.
        /// </summary>
        public override ICopyable Copy() {
            FentavexBaseHelper.AssertArgument(!IsRoot, "CanÂ´t copy attribute take over company standard setting as root!");
            return Copy(new AttributeTakeOverCompanyStandard(Session));
        }

        /// <summary>
        /// The owner argument is not used, so every container gets the same global company standard
        /// name.
        /// </summary>
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner) => CompanyStandardAccessor.CompanyStandard.Name;
    }
}
