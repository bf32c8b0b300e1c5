/*
 * Builds the column definitions for the grids that show software location tab entries for a
 * manufacturer library. Each GridField pairs a value type, a binding path and a header, plus flags
 * and lookup data. A binding path is a property name taken with nameof, or a dotted path into a
 * related object. The three explicit interface methods share no state. Each call returns a new
 * list, so a caller can add, remove or hide columns without affecting later calls.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using A = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of grids and calls in any order.
    /// </summary>
    public class SoftwareLocationTabManufacturerDisplayFieldsBuilder : ISoftwareLocationTabManufacturerDisplayFieldsBuilder
    {
        /// <summary>
        /// Validation grid with only two columns. Both headers come from the caller, not from
        /// resources.
        /// </summary>
        List<GridField> ISoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldCollectionValidation(string templateNameHeader, string templateTypeHeader, IEnumerable<ITemplateTypeSoftware> templateTypes)
        {
            // The name column has its flag in fourth position set to true, while the template type
            // column has it set to false, so only the type is meant to be chosen. The type column
            // is a Lookup whose items are the templateTypes passed in, used as given with no
            // EntityCollection wrapper. Each item shows and lists its "Name".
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
        /// Binds to ISoftwareLocationTab property names rather than the library view's, so it suits
        /// a grid of tabs to pick from before linking.
        /// </summary>
        List<GridField> ISoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldsSoftwareLocationsToLink()
        {

            // Both columns carry false in fourth position. Only the name column asks for
            // lookupParseOrder, and it keeps handleRelationManually off.
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(ISoftwareLocationTab.Name), A.Gridheader_Name, false, lookupParseOrder: true, handleRelationManually: false),
                new GridField(typeof(string), nameof(ISoftwareLocationTab.Description), A.Gridheader_Description, false),                
            };
        }

        /// <summary>
        /// Full library grid with one column per view property, listed in display order.
        /// </summary>
        List<GridField> ISoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFields()
        {
            // Dotted paths such as "Product.Name" and "ModuleTag.IoText" read through the related
            // object. "NameExtra", "FullNameAsPath" and "IoText" are literal strings, not nameof,
            // so renaming those properties needs a manual edit here. TypicalManufacturer is the
            // only column here with handleRelationManually set to true. Three columns start hidden
            // through Visible = false. The ExternalRefId column uses the same resource string as
            // both binding path and header, so changing that resource text also changes the
            // property it binds to.
            return new List<GridField>
            {
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Name), A.Gridheader_Name, false, lookupParseOrder: true, handleRelationManually: false),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Typical), A.Gridheader_Typical),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TemplateTypeSoftware), A.Gridheader_TemplateType),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Group), A.Gridheader_Group, false, lookupParseOrder: true),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.SubGroup), A.Gridheader_SubGroup, false, lookupParseOrder: true),

                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TypicalManufacturer), A.Gridheader_TypicalManufacturer, false, lookupParseOrder: true, handleRelationManually: true),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Description), A.Gridheader_Description, false),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.StructureId), A.Gridheader_StructureId),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.ProductId), A.Gridheader_ProductId),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.Product)}.{nameof(IProduct.Name)}", A.Gridheader_ProductName),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.Product)}.NameExtra",  A.Gridheader_ProductNameExtra),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.Product)}.FullNameAsPath",  A.Gridheader_ProductFullNameAsPath)  {Visible = false },
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.Tag), A.Gridheader_TagId),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TagCodeDescription), A.Gridheader_TagCodeDescription),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.TagCodeDescriptionExtra), A.Gridheader_TagCodeDescriptionExtra),
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleTag)}.{nameof(ITag.FullCodeDescriptionAsPath)}",  A.Gridheader_FullTagCodeDescriptionAsPath)  {Visible = false },
                new GridField(typeof(string), $"{nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleTag)}.IoText",  A.GridheaderIoText) {  Visible = false },
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleFunction), A.Gridheader_ModuleFunction),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.ModuleIoPanelName), A.Gridheader_IoPanelName),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.HwPanelName),  A.Gridheader_PanelName),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.IoStationCoding), A.Gridheader_IoStationCoding),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.IoUnitCoding), A.Gridheader_IoUnitCoding),
                new GridField(typeof(string), nameof(ISoftwareLocationTabManufacturerLibraryView.IoChannel), A.Gridheader_IoAddress),
                new GridField(typeof(bool), nameof(ISoftwareLocationTabManufacturerLibraryView.Lock), A.Gridheader_Lock, false),
                new GridField(typeof(int),  nameof(ISoftwareLocationTabManufacturerLibraryView.SequenceNumber), A.Gridheader_SequenceNumber, readOnly: false),
                new GridField(typeof(string), A.GridHeader_ExternalRefId, A.GridHeader_ExternalRefId, false) { Visible = false },
            };
        }
    }
}
