/*
 * Models a SCADA module that belongs to a Product and stores its SCADA typical selections in the
 * SelectionTypicalSoftwares collection inherited from ModuleSoftware. The Product property, the
 * IProductRelatable view, ResolveProduct and GetOwner all read the single fProduct field. Derive
 * builds a copy of this instance, marks it as not a root and gives it this DefinitionId.
 * CopySelectionTypicals fills the selections of a transferred copy.
 */
using DevExpress.Xpo;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ModuleScada : ModuleSoftware, IModuleScada
    {
        internal const string TYPE_ID_STRING = "MODSCADA";
        public const string TYPE_DISPLAY_STRING = "Scada module";

        /// <summary>
        /// This is the backing field of the Product-ModuleScada association, kept in the Product
        /// column.
        /// </summary>
        [Persistent("Product"), Association("Product-ModuleScada")]
        private Product fProduct;

        internal ModuleScada(Session session) : base(session)
        { }

        internal ModuleScada(Session session, ModuleScada source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        { }

        public override string TypeDisp { get { return TYPE_DISPLAY_STRING; } }

        public override string TypeId { get { return TYPE_ID_STRING; } }

        public XPCollection<SelectionTypicalScada> SelectionTypicalScadas
        {
            // Each read wraps the base selections in a fresh XPCollection.
            get { return new XPCollection<SelectionTypicalScada>(base.SelectionTypicalSoftwares); }
        }

        IEnumerable<ISelectionTypicalScada> IModuleScada.SelectionTypicalScadas
        {
            get { return this.SelectionTypicalScadas; }
        }

        [PersistentAlias("fProduct")]
        public Product Product
        {
            get { return fProduct; }
            internal set { SetPropertyValue(nameof(Product), ref fProduct, value); }
        }

        IProduct IProductRelatable.Product
        {
            get { return this.Product; }
        }

        protected internal override Product ResolveProduct()
        {
            return fProduct;
        }

        public override ICopyable Copy()
        {
            return this.Copy(new ModuleScada(base.Session));
        }

        /// <summary>
        /// Builds the derived module from this one; it is no root and shares this DefinitionId.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            ModuleScada x = new ModuleScada(base.Session, this, transferInfo);

            x.IsRoot = false;
            x.DefinitionId = DefinitionId;
            return x;
        }

        protected internal override bool IsOwnerRoot()
        {
            // Because of the || operator, a SoftwareLocation owner never reaches the base check,
            // which throws for any owner that is not a Product.
            return (GetOwner() is SoftwareLocation || base.IsOwnerRoot());
        }

        public override ILinkedOwner GetOwner()
        {
            // When no Product is set, the owner comes from the base class instead.
            return this.Product ?? base.GetOwner();
        }

        protected override void CopySelectionTypicals(ModuleSoftware e, ModuleSoftware x, ITransferInfo y)
        {
            // Any selection of another type in the source makes Cast throw InvalidCastException
            // while the loop is iterating.
            foreach (SelectionTypicalScada by in e.SelectionTypicalSoftwares.Cast<SelectionTypicalScada>())
            {
                SelectionTypicalScada @do;

                // Derive is used only when deriving from a root module and the selection is itself
                // a root that is not derived. A non-root selection, a derived selection, or a
                // non-deriving transfer copy-constructs into x's session instead.
                if ((!by.IsRoot) || (by.IsDerived) || (!y.IsDeriving) || (!e.IsRoot))
                {
                    @do = new SelectionTypicalScada(x.Session, by, y);
                }
                else
                {
                    @do = by.Derive(y) as SelectionTypicalScada;  // Deriving from root, not from a derived one
                }

                x.SelectionTypicalSoftwares.Add(@do);
            }
        }
    }
}
