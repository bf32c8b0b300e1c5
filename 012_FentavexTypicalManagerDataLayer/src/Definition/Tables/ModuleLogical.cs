/*
 * Names the two columns of the ModuleLogical table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ModuleLogical
    {
        OID,
        Product
    }
}
