/*
 * Names the two columns of the ModuleScada table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ModuleScada
    {
        OID,
        Product
    }
}
