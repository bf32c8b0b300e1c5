/*
 * Builds the column definitions (GridField lists) that the client's DevExpress grids show for
 * module I/Os, I/O module library entries, I/O panels, units, stations and hardware positions.
 * Each public member is an explicit interface implementation that returns a fresh list or a single
 * field, sometimes choosing columns by TmFunctions value, an import flag or a read-only flag.
 * Several column names pass through GetApplicationLevelDependedFieldName, so the current user's
 * application level decides whether a name carries a trailing "!". Symbolic columns get a
 * GridLookupUC that is built on each request, filled either from a caller's list or from
 * IModuleIoProvider.GetSymbolicIos(). Header captions are resolved once per instance into readonly
 * fields, and the services are looked up in the constructor.
 */
using DevExpress.Data;
using DevExpress.Diagram.Core.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using MoreLinq.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Services;
using TModul = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Builders
{
    /// <summary>
    /// Extends ModuleDisplayFieldsBuilder, which supplies GetPropName and
    /// GetLibraryDisplayFieldsModules. It implements IModuleIoDisplayFieldsBuilder explicitly, so
    /// its builders can only be reached through an interface reference.
    /// </summary>
    internal sealed class ModuleIoDisplayFieldsBuilder : ModuleDisplayFieldsBuilder, IModuleIoDisplayFieldsBuilder
    {
        /// <summary>
        /// Source of symbolic I/O entries for the symbolic lookups; GetSymbolicIos() is called
        /// again for every lookup built without an explicit list.
        /// </summary>
        private readonly IModuleIoProvider fIoService;
        /// <summary>
        /// Read on every call to GetApplicationLevelDependedFieldName, so a change of application
        /// level shows up in fields built after it.
        /// </summary>
        private readonly IUserService fUserService;
        /// <summary>
        /// Header captions are resolved from resources once, when the instance is created, and
        /// reused by the panel, unit, station and position builders; methods that call
        /// TModul.GetLabeltext inline resolve their captions again on each call.
        /// </summary>
        private readonly string fPosition = TModul.GetLabeltext("Gridheader_Position");
        private readonly string fIoUnit = TModul.GetLabeltext("Gridheader_IoUnitName");
        private readonly string fIoStation = TModul.GetLabeltext("Gridheader_IoStationName");
        private readonly string fDescription = TModul.GetLabeltext("Gridheader_Description");
        private readonly string fGroup = TModul.GetLabeltext("Gridheader_Group");
        private readonly string fSubGroup = TModul.GetLabeltext("Gridheader_SubGroup");
        private readonly string fCoding = TModul.GetLabeltext("Gridheader_IoModuleCoding");
        private readonly string fIoNumberOfSlots = TModul.GetLabeltext("Gridheader_IoStationNumberOfSlots");
        private readonly string fIsRemoteIoHeader = TModul.GetLabeltext("Gridheader_IsRemoteIo");
        private readonly string fProduct = TModul.GetLabeltext("Gridheader_ProductId");
        private readonly string fStructureId = TModul.GetLabeltext("Gridheader_StructureId");
        private readonly string fTagId = TModul.GetLabeltext("Gridheader_TagId");
        private readonly string fSequenceNumber = TModul.GetLabeltext("Gridheader_SequenceNumber");
        private readonly string fName = TModul.GetLabeltext("Gridheader_Name");
        private readonly string fModuleFunction = TModul.GetLabeltext("Gridheader_ModuleFunction");
        private readonly string fIoSymbolic = TModul.GetLabeltext("GridheaderIoSymbolic");
        private readonly string fTagCodeDescription = TModul.GetLabeltext("Gridheader_TagCodeDescription");
        private readonly string fProductHeader = TModul.GetLabeltext("Gridheader_ProductName");
        private readonly string fPanelName = TModul.GetLabeltext("Gridheader_PanelName");
        private readonly string fIoType = TModul.GetLabeltext("Gridheader_IoType");
        private readonly string fIoSignalType = TModul.GetLabeltext("Gridheader_IoSignalType");
        private readonly string fTagCodeDescriptionExtra = TModul.GetLabeltext("Gridheader_TagCodeDescriptionExtra");
        private readonly string fProductNameExtra = TModul.GetLabeltext("Gridheader_ProductNameExtra");
        private readonly string fHardwareConfig = TModul.GetLabeltext("Gridheader_HardwareConfigName");
        private readonly string fIoAddress = TModul.GetLabeltext("Gridheader_Address");
        private readonly string fSymbolic = TModul.GetLabeltext("GridheaderSymbolic");
        private readonly string fText = TModul.GetLabeltext("GridheaderText");
        private readonly string fIoLock = TModul.GetLabeltext("Gridheader_IoLock");
        private readonly string fIoSymbolicPriority = TModul.GetLabeltext("Gridheader_IoSymbolicPriority");
        private readonly string fIoTerminal = TModul.GetLabeltext("Gridheader_IoTerminal");
        private readonly string fChannel = TModul.GetLabeltext("Gridheader_Channel");
        private readonly string fIoModuleName = TModul.GetLabeltext("Gridheader_IoModuleName");
        private readonly string fIoModuleFunction = TModul.GetLabeltext("Gridheader_IoModuleFunction");
        private readonly string fIoAdditionalValue = TModul.GetLabeltext("Gridheader_IoAdditionalValue");
        private readonly string fFullNameAsPath = TModul.GetLabeltext("Gridheader_ProductFullNameAsPath");
        private readonly string fFullTagCodeDescriptionAsPath = TModul.GetLabeltext("Gridheader_FullTagCodeDescriptionAsPath");
        private readonly string fIoPriority = TModul.GetLabeltext("Gridheader_IoPriority");
        /// <summary>
        /// Caption for the hidden external reference column used by the panel and position layouts.
        /// </summary>
        private readonly string fExternalRefId = TModul.GetLabeltext("GridHeader_ExternalRefId");

        /// <summary>
        /// The services are looked up once here, but fIoService.GetSymbolicIos() is still called each time
        /// a symbolic lookup is built without an explicit list.
        /// </summary>
        public ModuleIoDisplayFieldsBuilder()
        {
            fIoService = ServiceLocator.Get<IModuleIoProvider>();
            fUserService = ServiceLocator.Get<IUserService>();
        }

        /// <summary>
        /// Appends to the caller's list and returns that same list rather than a copy, so a null
        /// list throws on the first Add. The import layout uses plain property paths with no
        /// lookups. The non-import layout uses level-dependent names and a symbolic lookup fetched
        /// from the service on each call.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetDisplayFieldsModuleIo(
            List<GridField> gridFields, TmFunctions tmFunction, bool isImport)
        {
            if (isImport)
            {
                // In import mode the symbolic, text, type and signal-type columns bind straight to
                // nested property paths built by GetPropName, and each gets false in the fourth
                // argument.
                gridFields.Add(new GridField(typeof(string), GetPropName<IModuleIo>(x => x.IoSymbolic.Name),
                    TModul.GetLabeltext("GridheaderIoSymbolic"), false));
                gridFields.Add(new GridField(typeof(string), GetPropName<IModuleIo>(x => x.IoTextItem.LanguageValue),
                    TModul.GetLabeltext("GridheaderIoText"), false));
                gridFields.Add(new GridField(typeof(string), GetPropName<IModuleIo>(x => x.IoType.Name),
                    TModul.GetLabeltext("Gridheader_IoType"), false));
                // Import mode binds to the "...Import" variant of the allowed-signal-types column
                // name, while the non-import path below uses "AllowedIoSignalTypesAsString".
                gridFields.Add(new GridField(typeof(UnboundColumnType), "AllowedIoSignalTypesAsStringImport",
                    TModul.GetLabeltext("Gridheader_AllowedIoSignalType"), false));
                gridFields.Add(new GridField(typeof(string), GetPropName<IModuleIo>(x => x.IoSignalType.Name),
                    TModul.GetLabeltext("Gridheader_IoSignalType"), false));
            }
            else
            {
                // Fetches the full symbolic list from the service each time this branch runs,
                // because no list is passed in here.
                gridFields.Add(GetIoSymbolicGridField(fIoService.GetSymbolicIos()));
                gridFields.Add(new GridField(typeof(string), GetApplicationLevelDependedFieldName("IoTextItem"),
                    TModul.GetLabeltext("GridheaderIoText"), false, ColumnSortOrder.None,
                    GridFieldDisplayFieldType.Text));
                // Project engineering gets a plain IoType.Name column. Every other function gets
                // the level-dependent name, for example "IoType!" when the user is not on the
                // Extended level.
                gridFields.Add(tmFunction != TmFunctions.Project_Maintenance_Engineering ? 
                    new GridField(typeof(string), GetApplicationLevelDependedFieldName("IoType"),
                        TModul.GetLabeltext("Gridheader_IoType"), false, ColumnSortOrder.None,
                        GridFieldDisplayFieldType.Text) :
                    new GridField(typeof(string), GetPropName<IModuleIo>(x => x.IoType.Name),
                        TModul.GetLabeltext("Gridheader_IoType")));
                // Only the library attributes function shows the allowed-signal-types memo column;
                // for every other function it is left out.
                if (tmFunction == TmFunctions.Library_Maintenance_LibraryData_Attributes)
                    gridFields.Add(new GridField(typeof(UnboundColumnType), "AllowedIoSignalTypesAsString",
                        TModul.GetLabeltext("Gridheader_AllowedIoSignalType"), false, ColumnSortOrder.None,
                        GridFieldDisplayFieldType.MemoExEdit));
                gridFields.Add(new GridField(typeof(UnboundColumnType), "IoSignalTypesAsString",
                    TModul.GetLabeltext("Gridheader_IoSignalType"), false, ColumnSortOrder.None,
                    GridFieldDisplayFieldType.Text));
            }

            // Checked after the import branch, so project engineering gets the IoAddress column in
            // both import and non-import mode.
            if (tmFunction == TmFunctions.Project_Maintenance_Engineering)
            {
                gridFields.Add(new GridField(typeof(UnboundColumnType), "IoAddress",
                    TModul.GetLabeltext("Gridheader_IoAddress"), false) {DisplayType = GridFieldDisplayFieldType.CheckBox});
            }

            // Added last in every case, so IsSpare is always the final column of this layout.
            gridFields.Add(new GridField(typeof(bool), "IsSpare", TModul.GetLabeltext("Gridheader_IsSpareIo")));
            return gridFields;
        }

        /// <summary>
        /// Starts from Name, Group and SubGroup and passes isLibraryDetailView into each field's
        /// fourth argument. The detail view then slips Description in after Name. The non-detail
        /// view appends ValueSet and Enabled instead. Both end with the unbound in-use column.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleLibrary(bool isLibraryDetailView)
        {
            // Name is the only field here given an ascending sort order, so rows come out ordered
            // by name.
            var gridFields = new List<GridField>()
            {
                new GridField(typeof(string), "Name", TModul.GetLabeltext("GridheaderIO"), isLibraryDetailView,
                    ColumnSortOrder.Ascending, true, false),
                new GridField(typeof(string), "Group", TModul.GetLabeltext("Gridheader_Group"),
                    isLibraryDetailView),
                new GridField(typeof(string), "SubGroup", TModul.GetLabeltext("Gridheader_SubGroup"),
                    isLibraryDetailView),
            };

            if (isLibraryDetailView)
            {
                // Inserting at index 1 puts Description right after Name. The detail layout ends
                // up as Name, Description, Group, SubGroup, UnboundInUse.
                gridFields.Insert(1, new GridField(typeof(string), "Description",
                    TModul.GetLabeltext("Gridheader_Description"), true, ColumnSortOrder.None,
                    GridFieldDisplayFieldType.MemoEdit));
            }
            else
            {
                // PropertyPath on ModuleBase builds the nested ValueSet.Name binding, shown as a
                // lookup. The non-detail layout is Name, Group, SubGroup, ValueSet, Enabled,
                // UnboundInUse.
                gridFields.Add(new GridField(typeof(string),
                    PropertyPath.Create<ModuleBase>(x => x.ValueSet.Name).AsPropertyName(),
                    TModul.GetLabeltext("Gridheader_ValueSet"), false, ColumnSortOrder.None,
                    GridFieldDisplayFieldType.Lookup));
                gridFields.Add(new GridField(typeof(bool), "Enabled", TModul.GetLabeltext("Gridheader_Enable"),
                    false));
            }

            // Unbound column; its value is not a bound property of the row object, so whatever
            // hosts the grid must supply it.
            gridFields.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse",
                TModul.GetLabeltext("Gridheader_InUse"), true, ColumnSortOrder.None,
                GridFieldDisplayFieldType.Default, true));

            return gridFields;
        }

        /// <summary>
        /// Fixed layout of twelve columns for the module-to-I/O link grid; it takes no parameters
        /// and fetches no service data.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleIoLink()
        {
            var displayColumns = new List<GridField>();
            displayColumns.Add(new GridField(typeof(string), "Name",
                TModul.GetLabeltext("Gridheader_Name")));
            displayColumns.Add(new GridField(typeof(string), "Description",
                TModul.GetLabeltext("Gridheader_Description"), true, ColumnSortOrder.None,
                GridFieldDisplayFieldType.MemoEdit));
            displayColumns.Add(new GridField(typeof(string), "Function",
                TModul.GetLabeltext("Gridheader_Function")));
            // PropertyPath.Create(...).AsPropertyName() turns the lambda into the dotted binding
            // name for the nested IoType name.
            displayColumns.Add(new GridField(typeof(string),
                PropertyPath.Create<IModuleIo>(x => x.IoType.Name).AsPropertyName(),
                TModul.GetLabeltext("Gridheader_IoType")));
            displayColumns.Add(new GridField(typeof(string),
                PropertyPath.Create<IModuleIo>(x => x.AllowedIoSignalTypesAsString).AsPropertyName(),
                TModul.GetLabeltext("Gridheader_AllowedIoSignalType")));
            displayColumns.Add(new GridField(typeof(string),
                PropertyPath.Create<IModuleIo>(x => x.IoSignalType.Name)
                    .AsPropertyName(),
                TModul.GetLabeltext("Gridheader_IoSignalType")));
            displayColumns.Add(new GridField(typeof(string),
                PropertyPath.Create<IModuleIo>(x => x.IoSymbolic.Name).AsPropertyName(),
                TModul.GetLabeltext("GridheaderSymbolic")));
            displayColumns.Add(new GridField(typeof(string),
                PropertyPath.Create<IModuleIo>(x => x.IoTextItem.LanguageValue).AsPropertyName(),
                TModul.GetLabeltext("GridheaderText")));
            displayColumns.Add(new GridField(typeof(string), "Group",
                TModul.GetLabeltext("Gridheader_Group")));
            displayColumns.Add(new GridField(typeof(string), "SubGroup",
                TModul.GetLabeltext("Gridheader_SubGroup")));
            // Unbound check-box column, filled by the grid's host rather than by a row property.
            displayColumns.Add(new GridField(typeof(UnboundColumnType), "UsedInModule",
                TModul.GetLabeltext("GridheaderUsed"), true, ColumnSortOrder.None, GridFieldDisplayFieldType.CheckBox,
                true));
            // Hidden, but it carries an ascending sort, so rows are ordered by sequence number
            // even though the column isn't shown.
            displayColumns.Add(new GridField(typeof(string),
                "SequenceNumber",
                TModul.GetLabeltext("Gridheader_SequenceNumber"), true)
            {Visible = false, SortOrder = ColumnSortOrder.Ascending});
            return displayColumns;
        }

        /// <summary>
        /// The overload without a list loads every symbolic I/O from the service for the symbolic
        /// lookup.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleProperties(bool readOnly,
            TmFunctions function)
        {
            return GetDisplayFieldsIoModuleProperties(readOnly, function, fIoService.GetSymbolicIos());
        }

        /// <summary>
        /// This overload lets the caller decide which symbolic entries the lookup offers, for
        /// example a filtered subset.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleProperties(bool readOnly,
            TmFunctions function,
            IEnumerable<IIoSymbolic> ioSymbolics)
        {
            return GetDisplayFieldsIoModuleProperties(readOnly, function, ioSymbolics);
        }

        /// <summary>
        /// Panel grid layout built from the cached captions. The columns from
        /// Tag.CodeDescriptionExtra onward are hidden, and rows are sorted ascending by the hidden
        /// int SequenceNumber.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetProjectIoPanelDisplayFields()
        {
            return new List<GridField>()
            {
                new GridField(typeof(string), "Name", fName),
                new GridField(typeof(string), "Module.Function", fModuleFunction),
                new GridField(typeof(string), "IoSymbolic", fIoSymbolic),
                new GridField(typeof(string), "Tag.Id", fTagId),
                new GridField(typeof(string), "Tag.CodeDescription", fTagCodeDescription),
                new GridField(typeof(string), "Description", fDescription),
                new GridField(typeof(string), "Product.Id", fProduct),
                new GridField(typeof(string), "Product.Name", fProductHeader),
                new GridField(typeof(string), "Panel", fPanelName, false, ColumnSortOrder.None,
                    GridFieldDisplayFieldType.Lookup),
                new GridField(typeof(string), "IoType", fIoType),
                new GridField(typeof(string), "IoSignalType", fIoSignalType),
                new GridField(typeof(string), "Tag.CodeDescriptionExtra", fTagCodeDescriptionExtra)
                    {Visible = false},
                new GridField(typeof(string), "Product.NameExtra", fProductNameExtra) {Visible = false},
                new GridField(typeof(int), "SequenceNumber", fSequenceNumber, true, ColumnSortOrder.Ascending)
                    {Visible = false},
                new GridField(typeof(string), "ExternalRefId", fExternalRefId, true){Visible = false}
            };
        }

        /// <summary>
        /// Shared unit layout captioned with the I/O unit header; the caller's config columns go at
        /// the end. A null configColumns makes AddRange throw ArgumentNullException.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetProjectIoUnitDisplayFields(
            IEnumerable<GridField> configColumns)
        {
            var gridFields = GetProjectIoUnitDisplayFields(fIoUnit);
            gridFields.AddRange(configColumns);
            return gridFields;
        }

        /// <summary>
        /// Same base as the unit layout but with the station caption on Name. It adds NumberOfSlots
        /// (calc editor) and IsRemoteIo before the caller's config columns, so those always come
        /// last.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetProjectIoStationDisplayFields(
            IEnumerable<GridField> configColumns)
        {
            var gridFields = GetProjectIoUnitDisplayFields(fIoStation);

            gridFields.Add(new GridField(typeof(int), "NumberOfSlots", fIoNumberOfSlots, true,
                ColumnSortOrder.None, GridFieldDisplayFieldType.Calc));
            gridFields.Add(new GridField(typeof(bool), "IsRemoteIo", fIsRemoteIoHeader));

            gridFields.AddRange(configColumns);

            return gridFields;
        }

        /// <summary>
        /// Hardware-position layout. It starts with the config name, type, signal type, coding and
        /// position, then adds channel, address, terminal, ten additional-value slots, the symbolic
        /// and text editors, descriptive product and tag columns, lock and sequence.
        /// </summary>
        List<GridField> IModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoPositions()
        {
            var gridFields = new List<GridField>()
            {
                new GridField(typeof(string), "Name", fHardwareConfig, true),
                new GridField(typeof(UnboundColumnType), "IoType", fIoType, false, ColumnSortOrder.None,
                    GridFieldDisplayFieldType.Text),
                new GridField(typeof(UnboundColumnType), "IoSignalType", fIoSignalType, false, ColumnSortOrder.None,
                    GridFieldDisplayFieldType.Text),
                new GridField(typeof(string), "Coding", fCoding, false),
                new GridField(typeof(string), "Position", fPosition, true),
            };
            // Channel stays in the field list but hidden, so a user can still turn it on.
            gridFields.Add(new GridField(typeof(string), "Channel", fChannel, true) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAddress", fIoAddress, false));
            gridFields.Add(new GridField(typeof(string), "IoTerminal", fIoTerminal, false));
            // Captions are the shared header plus a slot number, for example header + " 1" for
            // IoAdditionalValue01. Only slot 1 is visible by default; slots 2 to 10 start hidden.
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue01", fIoAdditionalValue + " 1",
                false));
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue02", fIoAdditionalValue + " 2",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue03", fIoAdditionalValue + " 3",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue04", fIoAdditionalValue + " 4",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue05", fIoAdditionalValue + " 5",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue06", fIoAdditionalValue + " 6",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue07", fIoAdditionalValue + " 7",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue08", fIoAdditionalValue + " 8",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue09", fIoAdditionalValue + " 9",
                false) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "IoAdditionalValue10", fIoAdditionalValue + " 10",
                false) {Visible = false});
            // Uses the overload without parameters, so this lookup always lists every symbolic I/O
            // the service returns, with the cached Symbolic and Priority captions.
            var ioSymbolicGridLookupUc = GetIoSymbolicGridLookupUc();
            // Bound to the plain name "IoSymbolic" with no application-level suffix, unlike the
            // symbolic field built by GetIoSymbolicGridField.
            gridFields.Add(new GridField(typeof(string), "IoSymbolic", fSymbolic, false, ColumnSortOrder.None,
                GridFieldDisplayFieldType.GridLookup)
            {
                Lookup = new GridFieldLookupData(ioSymbolicGridLookupUc.GridView,
                    ioSymbolicGridLookupUc.DataSource, null, "Name")
            });
            // Text lookup with no data source of its own, keyed and shown on LanguageValue.
            gridFields.Add(new GridField(typeof(string), "IoTextItem", fText, false, ColumnSortOrder.None,
                GridFieldDisplayFieldType.Text)
            {
                Lookup = new GridFieldLookupData(null, null, "LanguageValue",
                    new List<string>() {"LanguageValue"}, true, true)
            });
            gridFields.Add(new GridField(typeof(string), "IoModuleName", fIoModuleName, true));
            gridFields.Add(new GridField(typeof(string), "IoModuleFunction", fIoModuleFunction, true));
            gridFields.Add(new GridField(typeof(int), "Priority", fIoSymbolicPriority, true));
            gridFields.Add(new GridField(typeof(string), "StructureId", fStructureId, true));
            gridFields.Add(new GridField(typeof(string), "TagId", fTagId, true));
            gridFields.Add(new GridField(typeof(string), "ProductId", fProduct, true));
            gridFields.Add(new GridField(typeof(string), "ProductName", fProductHeader, true));
            gridFields.Add(new GridField(typeof(string), "ProductNameExtra", fProductNameExtra, true));
            gridFields.Add(new GridField(typeof(string), "ProductFullNameAsPath", fFullNameAsPath) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "TagCodeDescription", fTagCodeDescription));
            gridFields.Add(new GridField(typeof(string), "TagCodeDescriptionExtra", fTagCodeDescriptionExtra));
            gridFields.Add(new GridField(typeof(string), "FullTagCodeDescriptionAsPath", fFullTagCodeDescriptionAsPath)
                {Visible = false});
            // Filtering is turned off on the lock column.
            gridFields.Add(new GridField(typeof(bool), "Lock", fIoLock, false) {AllowFilter = false});
            // Rows are sorted ascending by sequence number.
            gridFields.Add(new GridField(typeof(int), "SequenceNumber", fSequenceNumber, true,
                ColumnSortOrder.Ascending, false));
            gridFields.Add(new GridField(typeof(string), "External ref id", fExternalRefId, true) {Visible = false});

            return gridFields;
        }

        /// <summary>
        /// Explicit implementation of the base interface member; it passes the I/O caption to the
        /// base class builder so the shared module layout is titled for I/Os.
        /// </summary>
        List<GridField> IModuleDisplayFieldsBuilder.GetLibraryDisplayFieldsModules()
        {
            return GetLibraryDisplayFieldsModules(TModul.GetLabeltext("GridheaderIO"));
        }

        /// <summary>
        /// The interface wrappers below only forward to the private helpers, which the
        /// property-layout builder also uses directly.
        /// </summary>
        GridField IModuleIoDisplayFieldsBuilder.GetIoTypeGridField(bool readOnly, object dataSource, TmFunctions tmFunction)
        {
            return GetIoTypeGridField(readOnly, dataSource, tmFunction);
        }

        GridField IModuleIoDisplayFieldsBuilder.GetAllowedIoSignalTypeGridField(bool readOnly, object dataSource)
        {
            return GetAllowedIoSignalTypeGridField(readOnly, dataSource);
        }

        GridField IModuleIoDisplayFieldsBuilder.GetIoSignalTypeGridField(bool readOnly, object dataSource)
        {
            return GetIoSignalTypeGridField(readOnly, dataSource);
        }

        GridField IModuleIoDisplayFieldsBuilder.GetIoSymbolicGridField(IEnumerable<IIoSymbolic> ioSymbolics)
        {
            return GetIoSymbolicGridField(ioSymbolics);
        }

        GridField IModuleIoDisplayFieldsBuilder.GetIoTextGridField(bool readOnly, object dataSource)
        {
            return GetIoTextGridField(readOnly, dataSource);
        }

        /// <summary>
        /// Append application level depend suffix based on the current user settings <see cref="IUserService.CurrentApplicationLevel"/>
        /// </summary>
        /// <param name="name">Field name</param>
        /// <returns>Suffix appended field name</returns>
        private string GetApplicationLevelDependedFieldName(string name)
        {
            // with this trick, we are appending "!" as a hidden suffix to the field name unless the user level is set to "extended"
            // thus the DevExpress GridControl Columns won't handle these two fields as duplicates
            return fUserService.CurrentApplicationLevel == ApplicationLevel.Extended ? name : $"{name}!";
        }

        /// <summary>
        /// Chooses between two shapes of the I/O type field. Read-only for a function outside the
        /// three listed gives a plain IoType.Name text field with no lookup. In every other case
        /// the field gets a level-dependent name and a Name lookup over dataSource.
        /// </summary>
        private GridField GetIoTypeGridField(bool readOnly, object dataSource, TmFunctions tmFunction)
        {
            var tmfunctionsToLookup = new[]
            {
                TmFunctions.Library_Maintenance_LibraryData_Attributes,
                TmFunctions.Library_Maintenance_Products, 
                TmFunctions.Library_Product_Configuration_Io
            };

            // Example: readOnly=true with Project_Maintenance_Engineering gives the plain field;
            // readOnly=true with Library_Maintenance_Products gives the lookup field, receiving
            // readOnly in its fourth argument; readOnly=false always gives the lookup field.
            if (readOnly && !tmfunctionsToLookup.Contains(tmFunction))
            {
                return new GridField(typeof(string), GetPropName<ModuleIo>(x => x.IoType.Name),
                    TModul.GetLabeltext("Gridheader_IoType"));
            }

            return new GridField(typeof(string), GetApplicationLevelDependedFieldName("IoType"),
                TModul.GetLabeltext("Gridheader_IoType"), readOnly, ColumnSortOrder.None,
                GridFieldDisplayFieldType.Text)
            {
                Lookup = new GridFieldLookupData(dataSource, null, "Name",
                    new List<string> { "Name" }, true, true)
            };
        }

        /// <summary>
        /// A new GridLookupUC is built on every call, so each returned field owns its own lookup
        /// view over the given symbolics.
        /// </summary>
        private GridField GetIoSymbolicGridField(IEnumerable<IIoSymbolic> ioSymbolics)
        {
            var lookup = GetIoSymbolicGridLookupUc(ioSymbolics);

            // The name goes through the application-level suffix, so below the Extended level this
            // binds to "IoSymbolic!".
            return new GridField(typeof(string), GetApplicationLevelDependedFieldName("IoSymbolic"),
                TModul.GetLabeltext("GridheaderIoSymbolic"), false, ColumnSortOrder.None,
                GridFieldDisplayFieldType.GridLookup)
            {
                Lookup = new GridFieldLookupData(lookup.GridView, lookup.DataSource, null, "Name")
            };
        }

        /// <summary>
        /// Unbound memo-ex column whose lookup, over dataSource, uses Name as both value and
        /// display member.
        /// </summary>
        private GridField GetAllowedIoSignalTypeGridField(bool readOnly, object dataSource)
        {
            return new GridField(typeof(UnboundColumnType), "AllowedIoSignalTypesAsString",
                TModul.GetLabeltext("Gridheader_AllowedIoSignalType"), readOnly, ColumnSortOrder.None,
                GridFieldDisplayFieldType.MemoExEdit)
            {
                Lookup = new GridFieldLookupData(dataSource, null, "Name",
                    new List<string> { "Name" }, true, true)
            };
        }
        
        /// <summary>
        /// Unbound text column for the signal types, with the same Name-keyed lookup shape as the
        /// allowed-signal-types field.
        /// </summary>
        private GridField GetIoSignalTypeGridField(bool readOnly, object dataSource)
        {
            return new GridField(typeof(UnboundColumnType), "IoSignalTypesAsString",
                TModul.GetLabeltext("Gridheader_IoSignalType"), readOnly, ColumnSortOrder.None,
                GridFieldDisplayFieldType.Text)
            {
                Lookup = new GridFieldLookupData(dataSource, null, "Name",
                    new List<string> { "Name" }, true, true)
            };
        }

        /// <summary>
        /// Attached as CustomCheckedChangedEventHandler on the IsSpare column in the
        /// product-maintenance layout.
        /// </summary>
        private void SpareIoStateChanged(object sender, EventArgs e)
        {
            // Only FentavexCheckEdit senders are handled; any other sender is ignored.
            if (!(sender is FentavexCheckEdit senderBaseEdit))
                return;

            // No change between the previous and current edit value means there is nothing to
            // commit, so it returns here.
            if (senderBaseEdit.OldEditValue == senderBaseEdit.EditValue)
                return;

            ((senderBaseEdit.Parent as FentavexGridControl)?.MainView as GridView)?.PostEditor();
        }

        /// <summary>
        /// Text lookup field keyed on LanguageValue, whose name takes the application-level suffix.
        /// </summary>
        private GridField GetIoTextGridField(bool readOnly, object dataSource)
        {
            var columnName = TModul.GetLabeltext("GridheaderIoText");
            return new GridField(typeof(string), GetApplicationLevelDependedFieldName("IoTextItem"),
                columnName, readOnly, ColumnSortOrder.None,
                GridFieldDisplayFieldType.Text)
            {
                Lookup = new GridFieldLookupData(dataSource, null, "LanguageValue",
                    new List<string> { "LanguageValue" }, true, true)
            };
        }

        /// <summary>
        /// Core of both properties overloads. Name gets true in its fourth argument whatever
        /// readOnly says, while Function, type and signal-type fields follow readOnly. Type and
        /// signal-type lookups are created with a null data source. Library_Maintenance_Products
        /// adds the allowed-signal-types column and the IsSpare check box.
        /// </summary>
        private List<GridField> GetDisplayFieldsIoModuleProperties(bool readOnly, TmFunctions function, IEnumerable<IIoSymbolic> ioSymbolics)
        {
            // Order: Name, Function, type, symbolic, then optionally allowed signal types, signal
            // type, text, description, group, subgroup, sequence and optionally IsSpare.
            var properties = new List<GridField>()
            {
                new GridField(typeof(string), "Name", TModul.GetLabeltext("Gridheader_Name"), true),
                new GridField(typeof(string), "Function", TModul.GetLabeltext("Gridheader_Function"),
                    readOnly),
                GetIoTypeGridField(readOnly, null, function),
                GetIoSymbolicGridField(ioSymbolics)
            };

            // Only product maintenance adds the allowed-signal-types column, placed before the
            // signal-type column.
            if (function == TmFunctions.Library_Maintenance_Products)
                properties.Add(GetAllowedIoSignalTypeGridField(readOnly, null));

            properties.Add(GetIoSignalTypeGridField(readOnly, null));

            // Built inline instead of through GetIoTextGridField: the caption comes from
            // "GridheaderText", the fourth argument is always false, and no lookup is attached.
            properties.Add(new GridField(typeof(string), GetApplicationLevelDependedFieldName("IoTextItem"),
                TModul.GetLabeltext("GridheaderText"), false, ColumnSortOrder.None,
                GridFieldDisplayFieldType.Text));
            properties.Add(new GridField(typeof(string), "Description",
                TModul.GetLabeltext("Gridheader_Description"), true, ColumnSortOrder.None,
                GridFieldDisplayFieldType.MemoEdit));
            properties.Add(new GridField(typeof(string), "Group", TModul.GetLabeltext("Gridheader_Group")));
            properties.Add(new GridField(typeof(string), "SubGroup",
                TModul.GetLabeltext("Gridheader_SubGroup")));
            // Hidden ascending sort, so rows keep sequence-number order with the column out of
            // view.
            properties.Add(new GridField(typeof(string), "SequenceNumber",
                TModul.GetLabeltext("Gridheader_SequenceNumber"), true)
            {Visible = false, SortOrder = ColumnSortOrder.Ascending});

            if (function == TmFunctions.Library_Maintenance_Products)
            {
                // The custom checked-changed handler commits the check-box change to the grid row
                // at once; see SpareIoStateChanged.
                properties.Add(new GridField(typeof(bool), "IsSpare", TModul.GetLabeltext("Gridheader_IsSpareIo"), false){CustomCheckedChangedEventHandler = SpareIoStateChanged});
            }

            return properties;
        }

        /// <summary>
        /// Base layout shared by the unit and station grids; only the caption of the Name column,
        /// passed as name, differs between them.
        /// </summary>
        private List<GridField> GetProjectIoUnitDisplayFields(string name)
        {
            var gridFields = new List<GridField>();
            // Position is an int column sorted ascending, so units and stations appear in slot
            // order.
            gridFields.Add(new GridField(typeof(int), "Position", fPosition, true, ColumnSortOrder.Ascending,
                true));
            gridFields.Add(new GridField(typeof(string), "Name", name));
            gridFields.Add(new GridField(typeof(string), "Description", fDescription));
            gridFields.Add(new GridField(typeof(string), "Coding", fCoding, false));
            // GetPropName on IoModuleLibrary gives the nested binding path for the product id,
            // shown as a lookup.
            gridFields.Add(new GridField(typeof(string), GetPropName<IoModuleLibrary>(x => x.BusinessInstanceProduct.Id), fProduct, false, ColumnSortOrder.None,
                GridFieldDisplayFieldType.Lookup));
            gridFields.Add(new GridField(typeof(string), GetPropName<IoModuleLibrary>(x => x.HardwareProduct.Tag.Id), fTagId, false));
            // Group, SubGroup, StructureId and SequenceNumber are included but hidden, so a user
            // can show them.
            gridFields.Add(new GridField(typeof(string), "Group", fGroup) {Visible = false});
            gridFields.Add(new GridField(typeof(string), "SubGroup", fSubGroup) {Visible = false});
            gridFields.Add(new GridField(typeof(string), GetPropName<IoModuleLibrary>(x => x.HardwareProduct.StructureId), fStructureId)
                {Visible = false});
            gridFields.Add(new GridField(typeof(int), "SequenceNumber", fSequenceNumber, true,
                    ColumnSortOrder.None)
                {Visible = false});
            return gridFields;
        }

        /// <summary>
        /// Lookup for the position grid, filled with every symbolic I/O from the service and
        /// captioned with the cached headers.
        /// </summary>
        private GridLookupUC GetIoSymbolicGridLookupUc()
        {
            var displayColumns = new List<GridField>()
            {
                new GridField(typeof(string), "Name", fSymbolic, true, ColumnSortOrder.Ascending),
                new GridField(typeof(string), "Priority", fIoPriority)
            };
            return new GridLookupUC(displayColumns, fIoService.GetSymbolicIos());
        }

        /// <summary>
        /// Same two columns, Name sorted ascending and Priority, but over the caller's collection,
        /// with captions resolved on each call.
        /// </summary>
        private GridLookupUC GetIoSymbolicGridLookupUc(IEnumerable<IIoSymbolic> ioSymbolics)
        {
            var displayColumns = new List<GridField>()
            {
                new GridField(typeof(string), "Name", TModul.GetLabeltext("GridheaderSymbolic"), true,
                    ColumnSortOrder.Ascending),
                new GridField(typeof(string), "Priority", TModul.GetLabeltext("Gridheader_IoPriority"))
            };
            return new GridLookupUC(displayColumns, ioSymbolics);
        }
    }
}
