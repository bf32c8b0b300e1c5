/*
 * Specializes the software selection typical for the logical kind by narrowing the inherited
 * module, template-type, template and typical references to their logical subtypes through "as"
 * casts, so each one yields null when the stored object is of another kind. These typed views are
 * also exposed through ISelectionTypicalLogical. Derive builds a copy in the same session through
 * the transfer constructor.
 */
using DevExpress.Xpo;

using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public sealed class SelectionTypicalLogical : SelectionTypicalSoftware, ISelectionTypicalLogical
    {
        public const string TYPE_DISPLAY_STRING = @"Selection Typical Logical";

        internal const string TYPE_ID_STRING = @"SELTYPLOG";

        internal SelectionTypicalLogical(Session session) : base(session)
        {
        }

        internal SelectionTypicalLogical(Session session, SelectionTypicalLogical source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        ITemplateLogical ISelectionTypicalLogical.TemplateLogical => TemplateSoftware as TemplateLogical;

        [NonPersistent]
        public ModuleLogical ModuleLogical => ModuleSoftware as ModuleLogical;

        IModuleLogical ISelectionTypicalLogical.ModuleLogical => ModuleLogical;

        [NonPersistent]
        public TemplateTypeLogical TemplateTypeLogical
        {
            get => TemplateTypeSoftware as TemplateTypeLogical;
            // Assigning here runs the base TemplateTypeSoftware setter, so a change on a saved
            // root is pushed to matching derived objects, and a change on a derived object is
            // recorded as an override.
            set => TemplateTypeSoftware = value;
        }

        ITemplateTypeLogical ISelectionTypicalLogical.TemplateTypeLogical => TemplateTypeLogical;

        [NonPersistent]
        public TypicalLogical TypicalLogical => TypicalSoftware as TypicalLogical;

        ITypicalLogical ISelectionTypicalLogical.TypicalLogical => TypicalLogical;

        public override ModuleBase Module => ModuleSoftware;

        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            var selectionTypicalLogicalNew = new SelectionTypicalLogical(Session, this, transferInfo);
            // The copy is not a root but keeps the source's DefinitionId, which is the key the
            // base GetCriteria uses to find the non-derived counterpart.
            selectionTypicalLogicalNew.IsRoot = false;
            selectionTypicalLogicalNew.DefinitionId = DefinitionId;

            return selectionTypicalLogicalNew;
        }

        /// <summary>
        /// The cast to ILinkedOwner gives both operands of ?? a common type. A null module, or a
        /// module that is not logical, makes the software template the owner.
        /// </summary>
        public override ILinkedOwner GetOwner() => (ILinkedOwner)ModuleLogical ?? TemplateSoftware;
    }
}
