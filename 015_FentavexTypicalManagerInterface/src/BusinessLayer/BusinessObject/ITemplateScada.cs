namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// A software template of the SCADA discipline.
    /// </summary>
    public interface ITemplateScada : ITemplateSoftware
    {
    }
}
