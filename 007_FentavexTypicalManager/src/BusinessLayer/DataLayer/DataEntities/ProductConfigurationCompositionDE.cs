using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// One composition of a product configuration: its attribute values and its product items; kept
    /// as JSON in the configuration's compositions column.
    /// </summary>
    internal sealed class ProductConfigurationCompositionDE : IProductConfigurationCompositions
    {
        public ProductConfigurationCompositionDE() { }

        public ProductConfigurationCompositionDE(ProductConfigurationCompositionDE source)
        {
            Added = new List<Guid>(source.Added);
            Removed = new List<Guid>(source.Removed);
        }

        public List<Guid> Added { get; set; } = new List<Guid>();

        public List<Guid> Removed { get; set; } = new List<Guid>();

        IEnumerable<Guid> IProductConfigurationCompositions.AddedIds => Added;

        IEnumerable<Guid> IProductConfigurationCompositions.RemovedIds => Removed;

        // The composition's product items stand in Removed (its business object reads them from
        // RemovedIds) and its attribute values in Added; Add and Remove change the product items.
        public void Add(Guid id)
        {
            if (!Removed.Contains(id)) Removed.Add(id);
        }

        public void Remove(Guid id) => Removed.Remove(id);

        /// <summary>Points the ids at the copies the transfer made of their items.</summary>
        public void Transfer(ITransferInfo transferInfo)
        {
            Added = Added.Select(id => Map(id, transferInfo)).ToList();
            Removed = Removed.Select(id => Map(id, transferInfo)).ToList();
        }

        private static Guid Map(Guid id, ITransferInfo transferInfo) => transferInfo.LookUpItem<IFentavexBase>(id)?.GetGlobalId() ?? id;
    }
}
