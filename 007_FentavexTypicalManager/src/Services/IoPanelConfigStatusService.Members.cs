using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The I/O panel screen's rows: each product's configuration status (none, valid, invalid) and whether all the
    /// products beneath it are valid; and the I/O modules of the rows linked to a panel or taken off it.
    /// </summary>
    internal sealed partial class IoPanelConfigStatusService
    {
        /// <summary>Configuration status per project product, kept until cleared.</summary>
        private readonly Dictionary<int, bool?> fStatuses = new Dictionary<int, bool?>();

        public void ClearProductConfigurationCache() => fStatuses.Clear();

        public Dictionary<Guid, IoPanelConfigCalcDto> CalculateProductConfigurationStatuses(List<IIoPanelProductWrapper> products)
            => products.ToDictionary(p => p.IoPanelProductDtoId, p => new IoPanelConfigCalcDto
            {
                GuiPresentationType = p.GuiPresentationType,
                HasValidConfig = GetStatus(p),
                AllChildrenHaveValidConfig = Descendants(p).All(c => GetStatus(c) != false),
            });

        /// <summary>The row's product: null without a configuration, else whether its configuration is valid.</summary>
        private bool? GetStatus(IIoPanelProductWrapper row)
        {
            if (row.ProductStructureBaseOid is not int oid) return null;
            if (!fStatuses.TryGetValue(oid, out var status))
            {
                var product = SessionUnitOfWork.GetObjectByKey<ProjectProduct>(oid)?.BusinessInstanceProduct;
                fStatuses[oid] = status = product?.ProductConfiguration == null ? (bool?)null : product.Product.IsConfigurationValid();
            }
            return status;
        }

        /// <summary>Panels accept the rows' I/O modules as the linker's panel rule admits them.</summary>
        public bool AcceptLinkToPanel(List<IIoPanelProductWrapper> products, object panelObject)
            => panelObject is Interface.BusinessLayer.BusinessObject.IPanel panel && serviceContainer.Linker.Accepts(panel, Modules(products, false));

        public List<ILinked> LinkToPanel(List<IIoPanelProductWrapper> products, object panelObject, bool includeChildren)
            => serviceContainer.Linker.Link((ILinkedOwner)panelObject, Modules(products, includeChildren)).ToList();

        public void UnLinkFromPanel(IIoPanelProductWrapper product, bool includeChildren)
        {
            foreach (var module in Modules(new List<IIoPanelProductWrapper> { product }, includeChildren).Cast<InstanceModuleIo>().Where(m => Stored(m).Panel != null))
                serviceContainer.Linker.UnLink(Stored(module).Panel, module);
        }

        /// <summary>The instance I/O modules of the rows (with their children's when asked), as the panel rule links them.</summary>
        private IList<ILinked> Modules(IEnumerable<IIoPanelProductWrapper> rows, bool includeChildren)
            => rows.SelectMany(r => includeChildren ? new[] { r }.Concat(Descendants(r)) : new[] { r })
                .Where(r => r.InstanceModuleGlobalId != null)
                .Select(r => SessionUnitOfWork.FindObject<InstanceModuleIoDE>(CriteriaOperator.Parse("GlobalId = ?", r.InstanceModuleGlobalId)))
                .Where(e => e != null).Select(e => (ILinked)new InstanceModuleIo(e)).ToList();

        private static InstanceModuleIoDE Stored(InstanceModuleIo module) => (InstanceModuleIoDE)module.DataEntity;

        private static IEnumerable<IIoPanelProductWrapper> Descendants(IIoPanelProductWrapper row)
            => (row.IChildren ?? new List<IIoPanelProductWrapper>()).SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
}
