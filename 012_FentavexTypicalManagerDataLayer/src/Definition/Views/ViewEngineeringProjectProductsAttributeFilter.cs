/*
 * Names the nineteen columns of the ViewEngineeringProjectProductsAttributeFilter view as enum
 * members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// The project-product AllRows members follow AttributeFilterId in the same order, so each is
    /// one value higher here.
    /// </summary>
    internal enum ViewEngineeringProjectProductsAttributeFilter
    {
        AttributeFilterId,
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
