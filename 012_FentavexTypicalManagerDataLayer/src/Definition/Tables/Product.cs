/*
 * Names the three columns of the Product table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum Product
    {
        Id,
        Oid,
        ProductStructureBase
    }
}
