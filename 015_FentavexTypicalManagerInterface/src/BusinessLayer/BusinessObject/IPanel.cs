/*
 * Declares a panel that belongs to one project, holds attributes, and exposes the products,
 * electrical modules, IO stations and IO modules placed in it.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IPanel : IIoModuleBase, IFentavexOid, IAttributeContainer, ILinkedOwner
    {
        IProject Project { get; }
        IEnumerable<IProduct> Products { get; }
        IEnumerable<IModuleElectrical> ElectricalModules { get; }
        IEnumerable<IIoStation> IoStations { get; }
        IEnumerable<IModuleIo> ModuleIos { get; }

        /// <summary>
        /// This is the only mutating member declared here, because every collection above is
        /// get-only.
        /// </summary>
        void AddAttribute(IAttributeBase attribute);
    }
}
