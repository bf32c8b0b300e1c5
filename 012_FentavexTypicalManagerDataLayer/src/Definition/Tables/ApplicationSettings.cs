/*
 * Names the five columns of the ApplicationSettings table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ApplicationSettings
    {
        Oid,
        GlobalId,
        TypeId,
        Key,
        Value
    }
}
