/*
 * Names the eighteen columns of the ViewEngineeringProjectProductsAllRows view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// It holds product, structure and tag columns, including GuiPresentationType and
    /// ProductSequenceNumber, but no module columns.
    /// </summary>
    internal enum ViewEngineeringProjectProductsAllRows
    {
        ExternalRefId,
        GuiPresentationType,
        InstanceProductGlobalId,
        LibraryProductOid,
        ParentProjectProductOid,
        Description,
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
