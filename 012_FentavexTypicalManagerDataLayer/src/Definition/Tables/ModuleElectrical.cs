/*
 * Names the four columns of the ModuleElectrical table as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Tables
{
    internal enum ModuleElectrical
    {
        IoBaseModule,
        ModuleIo,
        OID,
        Product
    }
}
