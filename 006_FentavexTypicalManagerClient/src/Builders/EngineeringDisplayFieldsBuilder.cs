/*
 * Builds the column definitions (GridField lists) for engineering grids: it picks a fixed set of
 * columns by ModuleType and can append one unbound column per attribute. GetDisplayFields first
 * calls GetBaseDisplayFields, which switches on the module type. The module kinds start from the
 * shared list in GetDisplayFieldsModule, and the electrical and IO kinds add their own columns to
 * it; the library template kinds have separate lists built from location levels. Attribute columns
 * come from the filter's links, or from every attribute returned by AttributeService when
 * showAllColumns is set. The only shared state is the lazily resolved IO service, which is used
 * only when building non-import IO columns.
 */
using DevExpress.Data;
using DevExpress.XtraGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Builders
{
    internal partial class EngineeringDisplayFieldsBuilder : IEngineeringDisplayFieldsBuilder
    {
        /// <summary>
        /// Holds no state of its own, so one instance can serve any number of calls; every list it
        /// returns is built new on each call.
        /// </summary>
        public EngineeringDisplayFieldsBuilder() { }

        /// <summary>
        /// Cache for the IO provider; it stays null until IoService is first read.
        /// </summary>
        private IModuleIoProvider fIoService;
        
        /// <summary>
        /// Resolves the provider through ServiceLocator on first use and reuses the cached instance
        /// afterwards. The lookup only happens when IO columns are built outside import mode.
        /// </summary>
        private IModuleIoProvider IoService => fIoService ?? (fIoService = ServiceLocator.GetService<IModuleIoProvider>());

        /// <summary>
        /// Appends attribute columns to the base columns, so the attribute columns always come
        /// last. For example, Electrical with a filter of 3 links and showAllColumns false gives 13
        /// module fields plus 2 electrical fields plus 3 attribute fields, which is 18 columns.
        /// </summary>
        List<GridField> IEngineeringDisplayFieldsBuilder.GetDisplayFields(ModuleType type, AttributeFilter attributeFilter, bool showAllColumns, bool import)
        {
            var gridFields = GetBaseDisplayFields(type, import);

            // With a null filter, only the base columns are returned, even when showAllColumns is
            // true.
            if (attributeFilter != null)
            {
                // AddRange enumerates the attribute sequence once here, so the lazily built
                // per-link fields become concrete items in the result.
                gridFields.AddRange(GetAttributeDisplayFields(attributeFilter, showAllColumns));
            }

            return gridFields;
        }

        /// <summary>
        /// Exposes the base columns alone, without any attribute columns.
        /// </summary>
        List<GridField> IEngineeringDisplayFieldsBuilder.GetBaseDisplayFields(ModuleType type, bool import) => GetBaseDisplayFields(type, import);

        /// <summary>
        /// Dispatches on module type. The library template kinds ignore the import flag, and only
        /// the non-library kinds pass it on.
        /// </summary>
        private List<GridField> GetBaseDisplayFields(ModuleType type, bool import)
        {
            switch (type)
            {
                case ModuleType.Product:
                    return GetDisplayFieldsProduct(import);
                case ModuleType.Logical:
                    return GetDisplayFieldsModuleLogical(import);
                case ModuleType.Scada:
                    return GetDisplayFieldsModuleScada(import);
                case ModuleType.Electrical:
                    return GetDisplayFieldsModuleElectrical(import);
                case ModuleType.Io:
                    return GetDisplayFieldsModuleIo(import);
                case ModuleType.Document:
                    return GetDisplayFieldsModuleDocument(import);
                case ModuleType.LibraryElectrical:
                    return GetDisplayFieldsTemplateElectrical();
                case ModuleType.LibraryLogical:
                    return GetDisplayFieldsTemplateLogical();
                case ModuleType.LibrarySCADA:
                    return GetDisplayFieldsTemplateScada();
                case ModuleType.LibraryDocument:
                    return GetDisplayFieldsTemplateDocument();

                // TNC, Unknown and any undefined enum value get an empty list instead of an
                // exception, so a caller can still append attribute columns to it.
                case ModuleType.TNC:
                case ModuleType.Unknown:
                default:
                    return new List<GridField>(0);
            }
        }

        /// <summary>
        /// Holds the same eleven fields as the first eleven of GetDisplayFieldsModule. A change to
        /// a shared product column must be made in both lists to keep product and module grids
        /// aligned.
        /// </summary>
        private List<GridField> GetDisplayFieldsProduct(bool import) => new List<GridField>
        {
            new GridField(typeof(string), "ProductStructureBaseOid", Translate("Gridheader_RefId"), true, ColumnSortOrder.None, import),
            new GridField(typeof(string), "StructureName", Translate("Gridheader_StructureId")),
            new GridField(typeof(string), "TagId", Translate("Gridheader_TagId")),
            new GridField(typeof(string), "ProductId", Translate("Gridheader_ProductId")),
            new GridField(typeof(string), "ProductNameTranslated", Translate("Gridheader_ProductName")),
            new GridField(typeof(string), "ProductNameExtra", Translate("Gridheader_ProductNameExtra")),
            new GridField(typeof(string), "ProductFullNameAsPath", Translate("Gridheader_ProductFullNameAsPath")){Visible=false},
            new GridField(typeof(string), "TagCodeDescription", Translate("Gridheader_TagCodeDescription")),
            new GridField(typeof(string), "TagCodeDescriptionExtra", Translate("Gridheader_TagCodeDescriptionExtra")),
            new GridField(typeof(string), "FullTagCodeDescriptionAsPath", Translate("Gridheader_FullTagCodeDescriptionAsPath")){Visible=false},
            new GridField(typeof(string), "ExternalRefId", Translate("GridHeader_ExternalRefId")){Visible=false},

        };

        /// <summary>
        /// Builds the thirteen common module fields with the IO module caption, then extends that
        /// same list with IO columns. The result is 20 fields in import mode and 19 otherwise.
        /// </summary>
        private List<GridField> GetDisplayFieldsModuleIo(bool isImport) => GetDisplayFieldsModuleIoSpecific(GetDisplayFieldsModule(Translate("Gridheader_IoModule"), isImport), isImport);

        /// <summary>
        /// Changes and returns the list it is given. The two branches differ in how the symbolic
        /// name and signal type are shown.
        /// </summary>
        private List<GridField> GetDisplayFieldsModuleIoSpecific(List<GridField> gridFields, bool isImport)
        {
            // In import mode the IO columns are plain text, and the allowed signal types get an
            // extra column, so the IO service is not needed.
            if (isImport)
            {
                gridFields.Add(new GridField(typeof(string), "IoSymbolicName", Translate("GridheaderIoSymbolic"),false));
                gridFields.Add(new GridField(typeof(string), "IoTextItemTranslatedValue", Translate("GridheaderIoText"), false));
                gridFields.Add(new GridField(typeof(string), "IoTypeName", Translate("Gridheader_IoType"), false));
                gridFields.Add(new GridField(typeof(string),"AllowedIoSignalTypes", Translate("Gridheader_AllowedIoSignalType"),false));
                gridFields.Add(new GridField(typeof(string),"IoSignalTypeName", Translate("Gridheader_IoSignalType"),false));
            }
            else
            {
                // Outside import mode the symbolic name is edited through a lookup whose rows are
                // fetched from the IO service each time these columns are built.
                gridFields.Add(GetIoSymbolicGridField(IoService.GetSymbolicIos()));
                gridFields.Add(new GridField(typeof(string),
                    "IoTextItemTranslatedValue",
                    Translate("GridheaderIoText"),
                    false,
                    ColumnSortOrder.None,
                    GridFieldDisplayFieldType.ReadOnlyText));
                gridFields.Add(new GridField(typeof(string), "IoTypeName", Translate("Gridheader_IoType")));
                gridFields.Add(new GridField(typeof(string),"IoSignalTypeName", Translate("Gridheader_IoSignalType"), false,ColumnSortOrder.None,GridFieldDisplayFieldType.ReadOnlyText));
            }
            // The address and spare columns are added in both modes, after the mode-specific
            // columns.
            gridFields.Add(new GridField(typeof(string), "ChannelAddress", Translate("Gridheader_IoAddress"), false) { DisplayType = GridFieldDisplayFieldType.TextEdit });
            gridFields.Add(new GridField(typeof(bool), "ModuleIsSpare", Translate("Gridheader_IsSpareIo")));
            return gridFields;
        }

        /// <summary>
        /// Wraps a lookup control in a GridField bound to IoSymbolicName, which is the same field
        /// name the import branch uses, so only the editor differs between modes.
        /// </summary>
        private GridField GetIoSymbolicGridField(IEnumerable<IIoSymbolic> ioSymbolics)
        {
            var gridLookupUc = GetIoSymbolicGridLookupUc(ioSymbolics);

            // displayMember "Name" makes the cell show the Name column of the chosen symbolic row.
            return new GridField(typeof(string), "IoSymbolicName", Translate("GridheaderIoSymbolic"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.GridLookupEdit)
            {
                Lookup = new GridFieldLookupData(gridLookupUc.GridView, gridLookupUc.DataSource, displayMember: "Name"),
            };
        }
         /// <summary>
         /// Creates the dropdown grid for the lookup over the given symbolics, with a Name column
         /// sorted ascending and a Priority column.
         /// </summary>
         private GridLookupUC GetIoSymbolicGridLookupUc(IEnumerable<IIoSymbolic> ioSymbolics)
         {
             return new GridLookupUC(new List<GridField>
             {
                 new GridField(typeof(string), "Name", Translate("GridheaderSymbolic"), true, DevExpress.Data.ColumnSortOrder.Ascending),
                 new GridField(typeof(string), "Priority", Translate("Gridheader_IoPriority"))}
             , ioSymbolics);
         }

         /// <summary>
         /// Takes the shared module columns with the electrical caption and adds the IO panel and
         /// panel name columns, for 15 fields in total.
         /// </summary>
         private List<GridField> GetDisplayFieldsModuleElectrical(bool import)
        {
            var moduleFields = GetDisplayFieldsModule(Translate("Gridheader_ElectricalModule"), import);

            moduleFields.AddRange(new[]
            {
                new GridField(typeof(string), "ModuleIoPanelName", Translate("Gridheader_IoPanelName")),
                new GridField(typeof(string), "PanelName", Translate("Gridheader_PanelName")),
            });
            return moduleFields;
        }

        /// <summary>
        /// Logical, SCADA and document modules use only the shared module columns; they differ just
        /// in the caption of the ModuleName column.
        /// </summary>
        private List<GridField> GetDisplayFieldsModuleLogical(bool import) => GetDisplayFieldsModule(Translate("Gridheader_LogicalModule"), import);

        private List<GridField> GetDisplayFieldsModuleScada(bool import) => GetDisplayFieldsModule(Translate("Gridheader_ScadaModule"), import);

        private List<GridField> GetDisplayFieldsModuleDocument(bool import) => GetDisplayFieldsModule(Translate("Gridheader_DocumentModule"), import);

        /// <summary>
        /// Shared by every module kind. moduleName becomes the header of the ModuleName column, and
        /// import is passed through to the reference id column only.
        /// </summary>
        private List<GridField> GetDisplayFieldsModule(string moduleName, bool import) => new List<GridField>
        {
            new GridField(typeof(string), "ProductStructureBaseOid", Translate("Gridheader_RefId"), true, ColumnSortOrder.None, import),
            new GridField(typeof(string), "StructureName", Translate("Gridheader_StructureId")),
            new GridField(typeof(string), "TagId", Translate("Gridheader_TagId")),
            new GridField(typeof(string), "ProductId", Translate("Gridheader_ProductId")),
            new GridField(typeof(string), "ProductNameTranslated", Translate("Gridheader_ProductName")),
            new GridField(typeof(string), "ProductNameExtra", Translate("Gridheader_ProductNameExtra")),
            new GridField(typeof(string), "ProductFullNameAsPath", Translate("Gridheader_ProductFullNameAsPath")){Visible=false},
            new GridField(typeof(string), "TagCodeDescription", Translate("Gridheader_TagCodeDescription")),
            new GridField(typeof(string), "TagCodeDescriptionExtra", Translate("Gridheader_TagCodeDescriptionExtra")),
            new GridField(typeof(string), "FullTagCodeDescriptionAsPath", Translate("Gridheader_FullTagCodeDescriptionAsPath")){Visible=false},
            new GridField(typeof(string), "ExternalRefId", Translate("GridHeader_ExternalRefId")){Visible=false},
            new GridField(typeof(string), "ModuleName", moduleName),
            new GridField(typeof(string), "ModuleFunction", Translate("Gridheader_ModuleFunction")),
        };

        /// <summary>
        /// Ten columns: six electrical location levels, page, template, manufacturer and a sequence
        /// number. This method is static, unlike its siblings, because it uses nothing from the
        /// instance.
        /// </summary>
        private static List<GridField> GetDisplayFieldsTemplateElectrical() => new List<GridField>
        {
            new GridField(typeof(string), "Level1",Translate("Gridheader_ElectricalLocationLevel1")),
            new GridField(typeof(string), "Level2",Translate("Gridheader_ElectricalLocationLevel2")),
            new GridField(typeof(string), "Level3",Translate("Gridheader_ElectricalLocationLevel3")),
            new GridField(typeof(string), "Level4",Translate("Gridheader_ElectricalLocationLevel4")),
            new GridField(typeof(string), "Level5",Translate("Gridheader_ElectricalLocationLevel5")),
            new GridField(typeof(string), "Level6",Translate("Gridheader_ElectricalLocationLevel6")),
            new GridField(typeof(string), "PageNumber",Translate("Gridheader_PageNumber")),
            new GridField(typeof(string), "TemplateName",Translate("Gridheader_PageModule")),
            new GridField(typeof(string), "Manufacturer",Translate("Gridheader_ManufacturerName")),
            new GridField(typeof(int), "TemplateSequenceNumber",Translate("Gridheader_SequenceNumber"),true,DevExpress.Data.ColumnSortOrder.None, false)
        };

        /// <summary>
        /// Fourteen columns with ten location levels. This is the only template list whose sequence
        /// number column is sorted ascending; the electrical, SCADA and document lists use
        /// ColumnSortOrder.None.
        /// </summary>
        private List<GridField> GetDisplayFieldsTemplateLogical() => new List<GridField>
       {
            new GridField(typeof(string), "Level1",Translate("Gridheader_LogicalLocationLevel1")),
            new GridField(typeof(string), "Level2",Translate("Gridheader_LogicalLocationLevel2")),
            new GridField(typeof(string), "Level3",Translate("Gridheader_LogicalLocationLevel3")),
            new GridField(typeof(string), "Level4",Translate("Gridheader_LogicalLocationLevel4")),
            new GridField(typeof(string), "Level5",Translate("Gridheader_LogicalLocationLevel5")),
            new GridField(typeof(string), "Level6",Translate("Gridheader_LogicalLocationLevel6")),
            new GridField(typeof(string), "Level7",Translate("Gridheader_LogicalLocationLevel7")),
            new GridField(typeof(string), "Level8",Translate("Gridheader_LogicalLocationLevel8")),
            new GridField(typeof(string), "Level9",Translate("Gridheader_LogicalLocationLevel9")),
            new GridField(typeof(string), "Level10",Translate("Gridheader_LogicalLocationLevel10")),
            new GridField(typeof(string), "TemplateName",Translate("Gridheader_LogicalTemplate")),
            new GridField(typeof(string), "TemplateType",Translate("Gridheader_LogicalTemplateType")),
            new GridField(typeof(string), "Manufacturer",Translate("Gridheader_ManufacturerName")),
            new GridField(typeof(int), "TemplateSequenceNumber",Translate("Gridheader_SequenceNumber"),true,DevExpress.Data.ColumnSortOrder.Ascending, false)
       };

        /// <summary>
        /// Same shape as the logical template list but with SCADA captions, and the sequence number
        /// column is not sorted.
        /// </summary>
        private List<GridField> GetDisplayFieldsTemplateScada() => new List<GridField>
        {
            new GridField(typeof(string), "Level1",Translate("Gridheader_ScadaLocationLevel1")),
            new GridField(typeof(string), "Level2",Translate("Gridheader_ScadaLocationLevel2")),
            new GridField(typeof(string), "Level3",Translate("Gridheader_ScadaLocationLevel3")),
            new GridField(typeof(string), "Level4",Translate("Gridheader_ScadaLocationLevel4")),
            new GridField(typeof(string), "Level5",Translate("Gridheader_ScadaLocationLevel5")),
            new GridField(typeof(string), "Level6",Translate("Gridheader_ScadaLocationLevel6")),
            new GridField(typeof(string), "Level7",Translate("Gridheader_ScadaLocationLevel7")),
            new GridField(typeof(string), "Level8",Translate("Gridheader_ScadaLocationLevel8")),
            new GridField(typeof(string), "Level9",Translate("Gridheader_ScadaLocationLevel9")),
            new GridField(typeof(string), "Level10",Translate("Gridheader_ScadaLocationLevel10")),
            new GridField(typeof(string), "TemplateName",Translate("Gridheader_ScadaTemplate")),
            new GridField(typeof(string), "TemplateType",Translate("Gridheader_ScadaTemplateType")),
            new GridField(typeof(string), "Manufacturer",Translate("Gridheader_ManufacturerName")),
            new GridField(typeof(int), "TemplateSequenceNumber",Translate("Gridheader_SequenceNumber"),true,DevExpress.Data.ColumnSortOrder.None, false)
        };

        /// <summary>
        /// Document templates put the document name and type before the ten levels, unlike the
        /// other template lists where the level columns come first.
        /// </summary>
        private List<GridField> GetDisplayFieldsTemplateDocument() => new List<GridField>
        {
            new GridField(typeof(string), "TemplateDocumentName",Translate("Gridheader_DocumentName")),
            new GridField(typeof(string), "TemplateDocumentTypeName",Translate("Gridheader_DocumentType"), true),
           new GridField(typeof(string), "Level1",Translate("Gridheader_DocumentLocationLevel1")),
            new GridField(typeof(string), "Level2",Translate("Gridheader_DocumentLocationLevel2")),
            new GridField(typeof(string), "Level3",Translate("Gridheader_DocumentLocationLevel3")),
            new GridField(typeof(string), "Level4",Translate("Gridheader_DocumentLocationLevel4")),
            new GridField(typeof(string), "Level5",Translate("Gridheader_DocumentLocationLevel5")),
            new GridField(typeof(string), "Level6",Translate("Gridheader_DocumentLocationLevel6")),
            new GridField(typeof(string), "Level7",Translate("Gridheader_DocumentLocationLevel7")),
            new GridField(typeof(string), "Level8",Translate("Gridheader_DocumentLocationLevel8")),
            new GridField(typeof(string), "Level9",Translate("Gridheader_DocumentLocationLevel9")),
            new GridField(typeof(string), "Level10",Translate("Gridheader_DocumentLocationLevel10")),
            new GridField(typeof(string), "TemplateName",Translate("Gridheader_DocumentTemplate")),
           new GridField(typeof(int), "TemplateSequenceNumber",Translate("Gridheader_SequenceNumber"),true,DevExpress.Data.ColumnSortOrder.None, false)
        };

        /// <summary>
        /// Returns an empty sequence for a null filter. Otherwise the result may be a lazy sequence
        /// (filter links) or a list (all attributes), depending on showAllColumns.
        /// </summary>
        IEnumerable<GridField> IEngineeringDisplayFieldsBuilder.GetAttributeDisplayFields(AttributeFilter filter, bool showAllColumns)
        {
            if (filter == null)
            {
                return Enumerable.Empty<GridField>();
            }
            return GetAttributeDisplayFields(filter, showAllColumns);
        }

        /// <summary>
        /// showAllColumns ignores the filter's links and returns one column for every attribute.
        /// </summary>
        private IEnumerable<GridField> GetAttributeDisplayFields(AttributeFilter filter, bool showAllColumns)
        {
            if (!showAllColumns)
            {
                return GetAttributeGridFieldsByAttributeFilter(filter);
            }
            return GetAllAttributeGridFields();
        }

        /// <summary>
        /// Creates one column per filter link, in link order. Because Select is deferred, each
        /// enumeration builds new GridField instances.
        /// </summary>
        private IEnumerable<GridField> GetAttributeGridFieldsByAttributeFilter(AttributeFilter filter)
        {
            if (filter == null)
            {
                return Enumerable.Empty<GridField>();
            }
            return filter.AttributeFilterLinks.EmptyIfNull().Select(attributeFilterLink => GetGridFieldByAttribute(attributeFilterLink.Attribute));
        }

        /// <summary>
        /// Asks AttributeService for attributes, passing true, and materializes the result with
        /// ToList so the service is queried only once per call.
        /// </summary>
        private IEnumerable<GridField> GetAllAttributeGridFields() => AttributeService.GetAttributes(true).Cast<AttributeBase>().Select(GetGridFieldByAttribute).ToList();

        /// <summary>
        /// Each attribute becomes an editable, visible unbound column named after the attribute.
        /// For example, an attribute named Voltage gives the column name Unbound_Voltage, so two
        /// attributes with the same name would produce the same column name. Sorting uses the
        /// displayed text, and the editor is flagged for manual handling.
        /// </summary>
        private GridField GetGridFieldByAttribute(AttributeBase attribute) => new GridField
        {
            FieldType = UnboundColumnType.Object.GetType(),
            DisplayType = GridFieldDisplayFieldType.CustomGrid,
            ColumnHeader = attribute.Name,
            Name = $"Unbound_{attribute.Name}",
            SortOrder = ColumnSortOrder.None,
            ReadOnly = false,
            Visible = true,
            HandleEditControlManually = true,
            SortMode = ColumnSortMode.DisplayText,
        };

        /// <summary>
        /// Columns for listing attribute filters: name, group and subgroup.
        /// </summary>
        List<GridField> IEngineeringDisplayFieldsBuilder.GetDisplayFieldsLibraryFilterAttributes() => new List<GridField>
        {
           new GridField(typeof(string),"Name", Translate("Gridheader_AttributeFilter")),
           new GridField(typeof(string),"Group", Translate("Gridheader_Group")),
           new GridField(typeof(string),"SubGroup", Translate("Gridheader_SubGroup")),
        };

        /// <summary>
        /// Describes a detail grid under each attribute filter, tied to its AttributeFilterLinks
        /// collection through nameof, so renaming that property keeps the link. The detail shows
        /// the linked attribute's name and a sequence number sorted ascending.
        /// </summary>
        List<DetailType> IEngineeringDisplayFieldsBuilder.GetAttributeFilterDetails() => new List<DetailType>
        {
            new DetailType(
                Translate("Caption_Attributes"),
                nameof(AttributeFilter.AttributeFilterLinks),
                new List<GridField>
                {
                    new GridField(typeof(string), PropertyHelper<AttributeFilterLink>.GetPropertyName(x => x.Attribute.Name), Translate("Gridheader_Attribute")),
                    new GridField(typeof(int), nameof(AttributeFilterLink.SequenceNumber), Translate("Gridheader_SequenceNumber"),true,ColumnSortOrder.Ascending, false),
                })
        };
    }
}
