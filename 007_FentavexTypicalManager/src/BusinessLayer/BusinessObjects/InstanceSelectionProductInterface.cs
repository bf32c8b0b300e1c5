using DevExpress.Xpo;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A selected product interface as an instance product has it; its data entity is made on first write.
    /// </summary>
    public class InstanceSelectionProductInterface : InstanceBase<SelectionProductInterface, IInstanceProductInterface>
    {
        internal InstanceSelectionProductInterface(SelectionProductInterface definition, InstanceProduct instanceProduct) : base(definition) => InstanceProduct = instanceProduct;

        public InstanceProduct InstanceProduct { get; }

        public XPCollection<SelectionProductInterfaceAttribute> SelectionProductInterfaceAttributes => Definition.SelectionProductInterfaceAttributes;

        protected override void EnsureDataEntityExists()
        {
            if (DataEntity == null)
                DataEntity = StrategyResolver.Current.MapBusinessObject(Definition, InstanceProduct.DataEntity, GlobalId);
        }
    }
}
