/*
 * Names the three columns of the ModuleDocument table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ModuleDocument
    {
        ModuleIo,
        OID,
        Product
    }
}
