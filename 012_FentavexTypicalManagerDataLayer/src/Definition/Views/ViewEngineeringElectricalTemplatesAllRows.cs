/*
 * Names the fifteen columns of the ViewEngineeringElectricalTemplatesAllRows view, with levels
 * Level1 to Level6 and a PageNumber column.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    internal enum ViewEngineeringElectricalTemplatesAllRows
    {
        Level,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        LocationSequenceNumber,
        Manufacturer,
        ProjectOid,
        PageNumber,
        TemplateName,
        TemplateSequenceNumber,
        TemplateOid,
        Description
    }
}
