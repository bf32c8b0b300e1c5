using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Puts an instance I/O point into the collection of its definition, also after a copy, where the copied
    /// references are swapped for their counterparts in the transfer.
    /// </summary>
    internal static class AssociationManager
    {
        internal static void Associate(IInstanceIoModule instance, ModuleIo moduleIo)
        {
            if (moduleIo != null && instance is InstanceModuleIoDE entity && !moduleIo.InstanceModuleIos.Contains(entity)) moduleIo.InstanceModuleIos.Add(entity);
        }

        internal static void Associate(IInstanceIoModule target, IInstanceIoModule source, ITransferInfo transferInfo)
        {
            if (source.ModuleIo != null) target.ModuleIo = transferInfo.LookUpItem(source.ModuleIo) ?? source.ModuleIo;
            if (source.Panel != null) target.Panel = transferInfo.LookUpItem(source.Panel) ?? source.Panel;
            if (source.IoChannel != null) target.IoChannel = transferInfo.LookUpItem(source.IoChannel) ?? source.IoChannel;
            Associate(target, target.ModuleIo);
        }
    }
}
