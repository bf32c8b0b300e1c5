/*
 * Names the nineteen columns of the ViewEngineeringLogicalTemplatesAllRows view as public enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Level1 to Level10 are in numeric order, so Level10 is 12, after Level9 at 11.
    /// </summary>
    public enum ViewEngineeringLogicalTemplatesAllRows
    {
        ProjectOid,
        TemplateOid,
        Level,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        Level10,
        TemplateName,
        TemplateType,
        Manufacturer,
        TemplateSequenceNumber,
        LocationSequenceNumber,
        Description
    }
}
