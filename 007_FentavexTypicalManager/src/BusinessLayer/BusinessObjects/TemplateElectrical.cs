/*
 * Models an electrical template: a drawing sheet of an electrical location with a page number, a
 * rectangle given by offset and size, a lock flag, a template type and an aggregated set of
 * selection typicals. Among those typicals, the first one flagged IsTemplateTypical is read back
 * as the template typical, and the rest are the placed typicals. TypicalCanBePlaced accepts a
 * place only if the whole typical lies inside the rectangle, with edges inclusive. For example,
 * with OffSetX 10 and Width 100, a typical 20 wide fits at x 85 (85+20=105≤110) but not at x 95
 * (115>110). Copying runs TransferFields for raw values, then ResolveReferences swaps the location
 * and type for looked-up ones.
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
    /// An electrical template: a drawing sheet of an electrical location with typicals placed on it.
    /// </summary>
    public class TemplateElectrical : TemplateBase, ITemplateElectrical
    {
        internal const string TYPE_DISPLAY_STRING = "Template electrical";
        internal const string TYPE_ID_STRING = "TPLELEC";

        [Persistent("PageNumber")]
        private string fPageNumber;
        /// <summary>
        /// Width, Height and the two offsets set the sheet rectangle. It spans from (OffSetX,
        /// OffSetY) to (OffSetX + Width, OffSetY + Height).
        /// </summary>
        [Persistent("Width")]
        private double fWidth;
        [Persistent("Height")]
        private double fHeight;
        [Persistent("OffSetX")]
        private double fOffSetX;
        [Persistent("OffSetY")]
        private double fOffSetY;
        [Persistent("IsLocked")]
        private bool fIsLocked;
        /// <summary>
        /// The association pairs this field with the collection of the same association name on
        /// ElectricalLocation. XPO keeps that side in step when the location changes through the
        /// setter.
        /// </summary>
        [Persistent("ElectricalLocation"), Association("ElectricalLocation-TemplateElectrical")]
        private ElectricalLocation fElectricalLocation;
        /// <summary>
        /// This is a plain reference, not an association. TemplateTypeElectrical.TemplateElectrical
        /// is a separate field and does not change when this one is set.
        /// </summary>
        [Persistent("TemplateTypeElectrical")]
        private TemplateTypeElectrical fTemplateTypeElectrical;

        public TemplateElectrical(Session session) : base(session) { }

        public TemplateElectrical(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fPageNumber")]
        public string PageNumber { get => fPageNumber; set => SetPropertyValue(nameof(PageNumber), ref fPageNumber, value); }

        [PersistentAlias("fWidth")]
        public double Width { get => fWidth; set => SetPropertyValue(nameof(Width), ref fWidth, value); }

        [PersistentAlias("fHeight")]
        public double Height { get => fHeight; set => SetPropertyValue(nameof(Height), ref fHeight, value); }

        [PersistentAlias("fOffSetX")]
        public double OffSetX { get => fOffSetX; set => SetPropertyValue(nameof(OffSetX), ref fOffSetX, value); }

        [PersistentAlias("fOffSetY")]
        public double OffSetY { get => fOffSetY; set => SetPropertyValue(nameof(OffSetY), ref fOffSetY, value); }

        [PersistentAlias("fIsLocked")]
        public bool IsLocked { get => fIsLocked; set => SetPropertyValue(nameof(IsLocked), ref fIsLocked, value); }

        /// <summary>
        /// The setter is internal, so only code in this assembly can move a template to another
        /// location.
        /// </summary>
        [PersistentAlias("fElectricalLocation")]
        public ElectricalLocation ElectricalLocation { get => fElectricalLocation; internal set => SetPropertyValue(nameof(ElectricalLocation), ref fElectricalLocation, value); }

        [PersistentAlias("fTemplateTypeElectrical")]
        public TemplateTypeElectrical TemplateTypeElectrical { get => fTemplateTypeElectrical; set => SetPropertyValue(nameof(TemplateTypeElectrical), ref fTemplateTypeElectrical, value); }

        /// <summary>
        /// The collection is Aggregated, so XPO deletes these selection typicals together with the
        /// template.
        /// </summary>
        [Association("TemplateElectrical-SelectionTypicalElectrical"), Aggregated]
        public XPCollection<SelectionTypicalElectrical> SelectionTypicalElectricals => GetCollection<SelectionTypicalElectrical>(nameof(SelectionTypicalElectricals));

        ITemplateTypeElectrical ITemplateElectrical.TemplateTypeElectrical { get => TemplateTypeElectrical; set => TemplateTypeElectrical = (TemplateTypeElectrical)value; }
        /// <summary>
        /// Each read enumerates the collection again, and the result is null when no typical is
        /// flagged.
        /// </summary>
        public SelectionTypicalElectrical TemplateTypical => SelectionTypicalElectricals.FirstOrDefault(t => t.IsTemplateTypical);
        ISelectionTypicalElectrical ITemplateElectrical.TemplateTypical => TemplateTypical;
        /// <summary>
        /// The collection is filtered on every enumeration, so the result follows later additions
        /// and removals.
        /// </summary>
        public IEnumerable<SelectionTypicalElectrical> TypicalElectricals => SelectionTypicalElectricals.Where(t => !t.IsTemplateTypical);
        IEnumerable<ISelectionTypicalElectrical> ITemplateElectrical.TypicalElectricals => TypicalElectricals;
        /// <summary>Whether the typical fits on the sheet at the given place.</summary>
        public bool TypicalCanBePlaced(double xValue, double yValue, ISelectionTypicalElectrical typical) => xValue >= OffSetX && yValue >= OffSetY && xValue + typical.Width <= OffSetX + Width && yValue + typical.Height <= OffSetY + Height;
        /// <summary>
        /// There is no fallback owner: a template without an electrical location has a null owner.
        /// </summary>
        public override ILinkedOwner GetOwner() => ElectricalLocation;
        /// <summary>
        /// The new sheet starts on the same electrical location before the base Copy fills in the
        /// rest.
        /// </summary>
        public override ICopyable Copy() => Copy(new TemplateElectrical(Session) { ElectricalLocation = ElectricalLocation });
        /// <summary>
        /// The object is built through the transfer constructor from this source and marked as not
        /// a root.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo) => new TemplateElectrical(Session, this, transferInfo) { IsRoot = false };

        IElectricalLocation ITemplateElectrical.ElectricalLocation => ElectricalLocation;
        IEnumerable<ISelectionTypicalElectrical> ITemplateElectrical.SelectionTypicalElectricals => SelectionTypicalElectricals;

        /// <summary>
        /// Every stored field is copied straight into the copy's backing fields, bypassing the
        /// setters. The two references copied here are still the source's own objects;
        /// ResolveReferences is what replaces them.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (TemplateElectrical)source;
            var to = (TemplateElectrical)copy;
            to.fPageNumber = from.fPageNumber;
            to.fWidth = from.fWidth;
            to.fHeight = from.fHeight;
            to.fOffSetX = from.fOffSetX;
            to.fOffSetY = from.fOffSetY;
            to.fIsLocked = from.fIsLocked;
            to.fElectricalLocation = from.fElectricalLocation;
            to.fTemplateTypeElectrical = from.fTemplateTypeElectrical;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // The location is set through its internal setter, so the association side on
            // ElectricalLocation is updated too. Null references are skipped and stay null.
            if (fElectricalLocation != null) ElectricalLocation = transferInfo.LookUpItem(fElectricalLocation);
            if (fTemplateTypeElectrical != null) TemplateTypeElectrical = transferInfo.LookUpItem(fTemplateTypeElectrical);
        }
    }
}
