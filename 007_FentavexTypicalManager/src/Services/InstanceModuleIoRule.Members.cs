using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal partial class InstanceModuleIoRule
    {
        protected override bool CanLink2(IPanel owner, ILinked link) => false;

        /// <summary>
        /// Locked module IOs and those already on the panel are not linked.
        /// </summary>
        protected override IList<ILinked> FilterLinks(IPanel owner, IList<InstanceModuleIo> links)
            => links.Where(l => !l.IsLocked && Stored(l).Panel != owner).Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(IPanel owner) => ((Panel)owner).InstanceModuleIos;

        /// <summary>
        /// The panel holds the module IO's stored entity.
        /// </summary>
        protected override ILinked CreateLink(IPanel owner, InstanceModuleIo link) => Stored(link);

        protected override IPanel GetOwner22222222(InstanceModuleIo link) => Stored(link).Panel;

        public override string GetLinkDescription(IPanel owner, InstanceModuleIo link) => $"{owner.Name}/{link.Name}";

        /// <summary>The panel holds the stored modules, so those are what is taken off it.</summary>
        public override IList<ILinked> UnlinkAll(ILinkedOwner owner, IList<ILinked> linkedList)
            => base.UnlinkAll(owner, linkedList.Select(l => l is InstanceModuleIo module ? Stored(module) : l).ToList());

        private static InstanceModuleIoDE Stored(InstanceModuleIo link) => (InstanceModuleIoDE)link.DataEntity;
    }
}
