/*
 * Names the twenty-one columns of the InternalInstanceProducts view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// Besides the product, structure and tag columns it carries PanelName, PanelOid and the
    /// IsSpare flag.
    /// </summary>
    internal enum InternalInstanceProducts
    {
        Description,
        ExternalRefId,
        GuiPresentationType,
        InstanceProductGlobalId,
        IsSpare,
        LibraryProductOid,
        PanelName,
        PanelOid,
        ParentProjectProductOid,
        ProductId,
        ProductNameExtra,
        ProductNameTranslated,
        ProductSequenceNumber,
        ProductStructureBaseOid,
        ProjectOid,
        StructureCode,
        StructureGlobalId,
        StructureId,
        TagCodeDescription,
        TagCodeDescriptionExtra,
        TagId
    }
}
