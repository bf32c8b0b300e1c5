/*
 * Names the seven columns of the ModuleIo table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ModuleIo
    {
        IoSignalType,
        IoSymbolic,
        IoTextItem,
        IoType,
        IsSpare,
        OID,
        Product
    }
}
