using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using A = Fentavex.TypicalManager.Utils.V2.StringResourceSearcher;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// Column layouts for the manufacturer software-location grids. Each method builds a new list
    /// on every call, so a caller can add, remove or reorder columns without affecting any other
    /// grid.
    /// </summary>
    public class SoftwareLocationTabManufacturerDisplayFieldsBuilder : ISoftwareLocationTabManufacturerDisplayFieldsBuilder
    {
        /// <summary>
        /// The two captions come from the caller rather than from string resources, so one layout
        /// can carry headers that suit its context. The template-type column is a lookup over the
        /// given template types, matched and shown by "Name".
        /// </summary>
        List<GridField> ISoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldCollectionValidation(string templateNameHeader, string templateTypeHeader, IEnumerable<ITemplateTypeSoftware> templateTypes)
        {
            // The lookup gets templateTypes as passed. The selection builders wrap theirs in an
            // EntityCollection first.
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Name), templateNameHeader, true),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TemplateTypeSoftware), templateTypeHeader, false, displayFieldType: GridFieldDisplayFieldType.Lookup, lookuponEntity: true)
                {
                    Lookup = new GridFieldLookupData(templateTypes, null, "Name", new List<string> { "Name" }, true)
                },
            };
        }

        /// <summary>
        /// Column set for picking locations to link: only name and description. Name takes the same
        /// flags as the first column of the full layout.
        /// </summary>
        List<GridField> ISoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldsSoftwareLocationsToLink()
        {

            return new List<GridField>
            {
                new GridField(typeof(string), nameof(ISoftwareLocationTab.Name), A.SResources.Gridheader_Name, false, lookupParseOrder: true, handleRelationManually: false),
                new GridField(typeof(string), nameof(ISoftwareLocationTab.Description), A.SResources.Gridheader_Description, false),                
            };
        }

        /// <summary>
        /// Full library-view layout. The dotted Product and ModuleTag paths are built with nameof,
        /// so renaming a property on the view, IProduct or ITag breaks the build instead of leaving
        /// a column bound to nothing.
        /// </summary>
        List<GridField> ISoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFields()
        {
            // Columns with Visible = false are still created but start hidden. TypicalManufacturer
            // is the only column here that sets handleRelationManually to true; Name sets it to
            // false explicitly.
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Name), A.SResources.Gridheader_Name, false, lookupParseOrder: true, handleRelationManually: false),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Typical), A.SResources.Gridheader_Typical),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TemplateTypeSoftware), A.SResources.Gridheader_TemplateType),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Group), A.SResources.Gridheader_Group, false, lookupParseOrder: true),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.SubGroup), A.SResources.Gridheader_SubGroup, false, lookupParseOrder: true),

                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TypicalManufacturer), A.SResources.Gridheader_TypicalManufacturer, false, lookupParseOrder: true, handleRelationManually: true),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Description), A.SResources.Gridheader_Description, false),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.StructureId), A.SResources.Gridheader_StructureId),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.ProductId), A.SResources.Gridheader_ProductId),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.Product)}.{nameof(IProduct.Name)}", A.SResources.Gridheader_ProductName),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.Product)}.{nameof(IProduct.NameExtra)}",  A.SResources.Gridheader_ProductNameExtra),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.Product)}.{nameof(IProduct.FullNameAsPath)}",  A.SResources.Gridheader_ProductFullNameAsPath)  {Visible = false },
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Tag), A.SResources.Gridheader_TagId),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TagCodeDescription), A.SResources.Gridheader_TagCodeDescription),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TagCodeDescriptionExtra), A.SResources.Gridheader_TagCodeDescriptionExtra),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleTag)}.{nameof(ITag.FullCodeDescriptionAsPath)}",  A.SResources.Gridheader_FullTagCodeDescriptionAsPath)  {Visible = false },
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleTag)}.{nameof(ITag.IoText)}",  A.SResources.GridheaderIoText) {  Visible = false },
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleFunction), A.SResources.Gridheader_ModuleFunction),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleIoPanelName), A.SResources.Gridheader_IoPanelName),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.HwPanelName),  A.SResources.Gridheader_PanelName),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.IoStationCoding), A.SResources.Gridheader_IoStationCoding),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.IoUnitCoding), A.SResources.Gridheader_IoUnitCoding),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.IoChannel), A.SResources.Gridheader_IoAddress),
                new GridField(typeof(bool), nameof(ISoftwareLocationTabManufacturerLibraryView.Lock), A.SResources.Gridheader_Lock, false),
                new GridField(typeof(int),  nameof(ISoftwareLocationTabManufacturerLibraryView.SequenceNumber), A.SResources.Gridheader_SequenceNumber, true, readOnly: false),
                new GridField(typeof(string), A.SResources.GridHeader_ExternalRefId, A.SResources.GridHeader_ExternalRefId, false) { Visible = false },
            };
        }
    }
}
