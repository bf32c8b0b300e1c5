namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILogicalLocation : ISoftwareLocation
    {
    }
}
