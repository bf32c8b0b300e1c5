namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Shared base of the logical and SCADA template types.
    /// </summary>
    public interface ITemplateTypeSoftware : ITemplateTypeBase
    {
    }

    public interface ITemplateTypeLogical : ITemplateTypeSoftware
    {
    }

    public interface ITemplateTypeScada : ITemplateTypeSoftware
    {
    }
}
