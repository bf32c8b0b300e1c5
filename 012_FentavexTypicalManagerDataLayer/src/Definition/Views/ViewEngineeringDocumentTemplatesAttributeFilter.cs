/*
 * Names the twenty-three columns of the ViewEngineeringDocumentTemplatesAttributeFilter view as
 * public enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Besides the AllRows columns and AttributeFilterId it adds DateModified, DocumentID and
    /// UserName; Level10 again follows Level1.
    /// </summary>
    public enum ViewEngineeringDocumentTemplatesAttributeFilter
    {
        AttributeFilterId,
        DateModified,
        Description,
        DocumentID,
        Level,
        Level1,
        Level10,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        LocationSequenceNumber,
        ProjectOid,
        TemplateDocumentName,
        TemplateDocumentTypeName,
        TemplateName,
        TemplateOid,
        TemplateSequenceNumber,
        UserName
    }
}
