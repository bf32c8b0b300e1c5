using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A station dropped on a panel (Hardware configuration) joins the panel's stations (their association, in order): a
    /// library station is derived into a panel copy with its own level of the project's hardware structure (below the
    /// panel's, with its tag), a station of a panel moves with its level.
    /// </summary>
    internal sealed class PanelIoStationRule : OwnedLinkRule<Panel, IoStation>
    {
        public override bool SequenceEnabled => true;

        protected override XPBaseCollection GetChildCollection(Panel owner) => owner.IoStations;

        protected override ILinked CreateLink(Panel owner, IoStation link) => link.IsRoot ? Place(owner, (IoStation)link.Derive(null)) : link;

        private static IoStation Place(Panel owner, IoStation station)
        {
            var level = new HardwareProduct(station.Session) { Project = owner.Project, IoModuleLibrary = station };
            level.Tag = new Tag(station.Session, level);
            station.UpdateStructureCodes();
            return station;
        }

        protected override Panel GetOwner22222222(IoStation link) => link.Panel;

        public override string GetLinkDescription(Panel owner, IoStation link) => $"{owner.Name}/{link.Name}";
    }

    /// <summary>
    /// A project product dropped on a panel (Electrical panel) places its instance product there, and its children's too
    /// when the user chains them (ChainChildrenLinkOption).
    /// </summary>
    internal sealed class PanelProjectProductRule : LinkedOwnerStrategy<Panel, ProjectProduct>
    {
        public override bool SequenceEnabled => false;

        protected override string CategoryLabel => nameof(Panel);

        protected override string TypeLabel => nameof(ProjectProduct);

        protected override bool CanLink2(Panel owner, ILinked link) => false;

        /// <summary>
        /// Only project products with an instance product can stand on a panel.
        /// </summary>
        protected override IList<ILinked> FilterLinks(Panel owner, IList<ProjectProduct> links) => links.Where(l => l.InstanceProduct != null).Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(Panel owner) => null;

        protected override ILinked CreateLink(Panel owner, ProjectProduct link)
        {
            var products = LinkOption.GetLinkOption<ChainChildrenLinkOption>()?.ChainChildren == true ? TreeHelpers.Flatten(link.Children).Prepend(link) : new[] { link };
            foreach (var product in products.Where(p => p.InstanceProduct != null))
                product.InstanceProduct.Panel = owner;
            return link;
        }

        protected override Panel GetOwner22222222(ProjectProduct link) => link.InstanceProduct?.Panel;

        public override string GetLinkDescription(Panel owner, ProjectProduct link) => $"{owner.Name}/{link.StructureId}";
    }
}
