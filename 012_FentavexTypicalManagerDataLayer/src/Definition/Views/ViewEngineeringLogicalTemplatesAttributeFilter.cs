/*
 * Names the twenty columns of this view as public enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// The logical AllRows template members follow AttributeFilterId in the same order, each one
    /// value higher.
    /// </summary>
    public enum ViewEngineeringLogicalTemplatesAttributeFilter
    {
        AttributeFilterId,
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
