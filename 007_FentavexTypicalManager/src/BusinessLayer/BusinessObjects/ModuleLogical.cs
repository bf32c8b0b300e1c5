/*
 * Persists a logical software module that belongs to a Product and keeps its logical typical
 * selections in the collection it inherits from ModuleSoftware. The fProduct field is the source
 * for the Product property, the IProductRelatable view, ResolveProduct and GetOwner. Copy starts
 * from an empty instance in the same session. During a transfer, the base class calls
 * CopySelectionTypicals, which either clones or derives each selection into the new module.
 */
using DevExpress.Xpo;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public class ModuleLogical : ModuleSoftware, IModuleLogical
    {
        internal const string TYPE_ID_STRING = "MODLOGIC";
        public const string TYPE_DISPLAY_STRING = "Logical module";

        /// <summary>
        /// This is one end of the Product-ModuleLogical association, stored in the Product column.
        /// </summary>
        [Association("Product-ModuleLogical"), Persistent("Product")]
        private Product fProduct;

        internal ModuleLogical(Session session) : base(session)
        { }

        internal ModuleLogical(Session session, ModuleLogical source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        { }

        public override string TypeDisp { get { return TYPE_DISPLAY_STRING; } }

        public override string TypeId { get { return TYPE_ID_STRING; } }

        [NonPersistent]
        public XPCollection<SelectionTypicalLogical> SelectionTypicalLogicals
        {
            // A new typed XPCollection is built over the base selections on every read, so two
            // reads never return the same instance.
            get { return new XPCollection<SelectionTypicalLogical>(base.SelectionTypicalSoftwares); }
        }

        IEnumerable<ISelectionTypicalLogical> IModuleLogical.SelectionTypicalLogicals
        {
            get { return this.SelectionTypicalLogicals; }
        }

        [PersistentAlias("fProduct")]
        public Product Product
        {
            get { return fProduct; }
            // SetPropertyValue lets XPO register the change, which assigning fProduct directly
            // would not do.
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
            return this.Copy(new ModuleLogical(base.Session));
        }

        /// <summary>
        /// The derived module is built from this one, is no root and shares this DefinitionId.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo)
        {
            ModuleLogical x = new ModuleLogical(base.Session, this, transferInfo);

            x.IsRoot = false;
            x.DefinitionId = DefinitionId;
            return x;
        }

        protected internal override bool IsOwnerRoot()
        {
            // The SoftwareLocation test must come first, because the base method throws unless the
            // owner is a Product. Short-circuit evaluation keeps such owners away from that throw.
            return GetOwner() is SoftwareLocation || base.IsOwnerRoot();
        }

        public override ILinkedOwner GetOwner()
        {
            return this.Product ?? base.GetOwner();
        }

        protected override void CopySelectionTypicals(ModuleSoftware e, ModuleSoftware x, ITransferInfo y)
        {
            // Cast throws InvalidCastException as soon as it meets an element that is not a
            // SelectionTypicalLogical.
            foreach (SelectionTypicalLogical by in e.SelectionTypicalSoftwares.Cast<SelectionTypicalLogical>())
            {
                SelectionTypicalLogical @do;

                // A selection is derived only when all of these hold: transferInfo is deriving,
                // the source module is a root, and the selection is a root that is not derived.
                // Every other case is copy-constructed in the destination session. For example, a
                // derived selection, or any selection during a plain copy, takes this branch.
                if ((!by.IsRoot) || (by.IsDerived) || (!y.IsDeriving) || (!e.IsRoot))
                {
                    @do = new SelectionTypicalLogical(x.Session, by, y);
                }
                else
                {
                    @do = by.Derive(y) as SelectionTypicalLogical;  // Deriving from root, not from a derived one
                }

                x.SelectionTypicalSoftwares.Add(@do);
            }
        }
    }
}
