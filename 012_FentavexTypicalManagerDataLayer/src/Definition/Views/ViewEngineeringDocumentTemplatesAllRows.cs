/*
 * Names the nineteen columns of the ViewEngineeringDocumentTemplatesAllRows view as public enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Level10 is declared right after Level1, so its value is 3, not 11.
    /// </summary>
    public enum ViewEngineeringDocumentTemplatesAllRows
    {
        Description,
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
        TemplateSequenceNumber
    }
}
