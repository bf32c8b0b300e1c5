/*
 * Names the nineteen columns of the ViewIoPanelProjectProducts view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    /// <summary>
    /// These are the project-product columns plus PanelName and PanelOid, without the Description
    /// member of the project-product view.
    /// </summary>
    internal enum ViewIoPanelProjectProducts
    {
        ExternalRefId,
        GuiPresentationType,
        InstanceProductGlobalId,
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
