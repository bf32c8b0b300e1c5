/*
 * Names the sixteen columns of this view: the AllRows template columns in the same order, preceded
 * by AttributeFilterId.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    internal enum ViewEngineeringElectricalTemplatesAttributeFilter
    {
        AttributeFilterId,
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
