/*
 * Extends IIoModuleBase with group and subgroup text, an enabled flag, a product and its Guid, a
 * hardware product, and root library data; Coding is the only settable member, and ClassInfo
 * exposes DevExpress XPO class metadata.
 */
using System;
using DevExpress.Xpo.Metadata;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoModuleLibrary : IIoModuleBase, ILinkedOwner, ILinked
    {
        string Group { get; }
        string SubGroup { get; }
        bool Enabled { get; }
        string Coding { get; set; }
        IProduct Product { get; }
        Guid ProductGuid { get; }
        IHardwareProduct HardwareProduct { get; }
        Guid RootLibraryId { get; }
        bool IsRoot { get; }
        XPClassInfo ClassInfo { get; }
    }
}
