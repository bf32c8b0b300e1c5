namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// A software template of the logical (PLC/DCS) discipline.
    /// </summary>
    public interface ITemplateLogical : ITemplateSoftware
    {
    }
}
