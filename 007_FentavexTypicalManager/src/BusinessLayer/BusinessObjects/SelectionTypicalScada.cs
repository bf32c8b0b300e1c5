/*
 * Specializes the software selection typical for SCADA by casting the stored module, template
 * type, template and typical to their SCADA subtypes. A cast gives null if the object is of
 * another kind. These typed views are also exposed through ISelectionTypicalScada.
 */
using DevExpress.Xpo;

using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public sealed class SelectionTypicalScada : SelectionTypicalSoftware, ISelectionTypicalScada
    {
        public const string TYPE_DISPLAY_STRING = @"Selection Typical Scada";

        internal const string TYPE_ID_STRING = @"SELTYPSDA";

        internal SelectionTypicalScada(Session session) : base(session)
        {
        }

        internal SelectionTypicalScada(Session session, SelectionTypicalScada source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        ITemplateScada ISelectionTypicalScada.TemplateScada => TemplateSoftware as TemplateScada;

        [NonPersistent]
        public ModuleScada ModuleScada => ModuleSoftware as ModuleScada;

        IModuleScada ISelectionTypicalScada.ModuleScada => ModuleScada;

        [NonPersistent]
        public TemplateTypeScada TemplateTypeScada
        {
            get => TemplateTypeSoftware as TemplateTypeScada;
            // Writes through the base property, so the base setter's propagation to derived
            // objects or its override recording still applies.
            set => TemplateTypeSoftware = value;
        }

        ITemplateTypeScada ISelectionTypicalScada.TemplateTypeScada => TemplateTypeScada;

        [NonPersistent]
        public TypicalScada TypicalScada => TypicalSoftware as TypicalScada;

        ITypicalScada ISelectionTypicalScada.TypicalScada => TypicalScada;

        public override ModuleBase Module => ModuleSoftware;

        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            var selectionTypicalScadaNew = new SelectionTypicalScada(Session, this, transferInfo);
            // Clearing IsRoot while sharing DefinitionId ties the copy to this object as a derived
            // one.
            selectionTypicalScadaNew.IsRoot = false;
            selectionTypicalScadaNew.DefinitionId = DefinitionId;

            return selectionTypicalScadaNew;
        }

        /// <summary>
        /// Falls back to the software template whenever ModuleSoftware is null or is not a
        /// ModuleScada.
        /// </summary>
        public override ILinkedOwner GetOwner() => (ILinkedOwner)ModuleScada ?? TemplateSoftware;
    }
}
