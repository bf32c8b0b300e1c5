/*
 * Fills a ReportDataSet for a report and binds the report to it. It collects the data-member paths
 * bound inside the report's bands, or used by dynamic-list parameters, and splits them into table
 * names and attribute-definition GUIDs. It then asks an IReportDataProvider, resolved from the
 * service locator, to load those tables with per-table filter strings. The constructor sets page
 * defaults, hooks BeforePrint and the parameter-request events, and adds one column per
 * company-standard attribute definition. Before the parameter dialog opens, dynamic-list
 * parameters get lookup editors over de-duplicated rows. A designer drag handler drops a
 * ReportAttributeField for fields of the attribute-definitions table and leaves every other drop
 * to the base handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Fentavex.TypicalManager.Utils.Exceptions;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppBootstrap;
using DevExpress.Data.Browsing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Design;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DevExpressComponent.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    public class TypicalManagerReport : XtraReport
    {
        private const string DefaultFontFamilyName = "Calibri";
        private const int DefaultFontSize = 10;
        /// <summary>
        /// Resolved once in the constructor. It fills fDataSetReports through RenderReport and
        /// returns lookup rows through LoadReportData.
        /// </summary>
        private readonly IReportDataProvider fReportParameterDataHelper;
        /// <summary>
        /// When true, each submitted parameter request discards the data set so the next print
        /// rebuilds it.
        /// </summary>
        private readonly bool fShouldRefresh;

        private IContainer components;
        private TopMarginBand TopMargin;
        private ReportHeaderBand ReportHeader;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Created in InitializeComponent and replaced by RefreshReportData.
        /// FillAttributesDefinitionTable adds columns only to the instance that exists at
        /// construction.
        /// </summary>
        private ReportDataSet fDataSetReports;
        private DetailBand detailBand1;



        public TypicalManagerReport()
           : this(false)
        {
        }

        /// <summary>
        /// With a null stream the report keeps the defaults. Otherwise the layout is loaded after
        /// events and attribute columns are already set up.
        /// </summary>
        public TypicalManagerReport(bool shouldRefresh, Stream stream)
            : this(shouldRefresh)
        {
            if (stream != null)
                LoadLayout(stream);
        }

        public TypicalManagerReport(bool shouldRefresh)
        {
            // The provider must be resolved and InitializeComponent must run before
            // FillAttributesDefinitionTable, because that method reads the provider's
            // CompanyStandard and writes to fDataSetReports.
            fReportParameterDataHelper = ServiceLocator.Resolve<IReportDataProvider>();
            fShouldRefresh = shouldRefresh;

            InitializeComponent();

            InitializeDefaultReportProperties();
            SetEvents();
            FillAttributesDefinitionTable();
        }


        /// <summary>
        /// Filled in two ways. Before the parameter dialog it is keyed by the last data-member
        /// segment and cleared afterwards; in BeforePrint it is replaced with ReportFilterHelper's
        /// result.
        /// </summary>
        private Dictionary<string, string> fFilterDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Parameter names matching these are rejected, ignoring case.
        /// </summary>
        private readonly string[] fSystemUsedParameterNames = { "system" };
        /// <summary>
        /// Only when true does BeforePrint store the data set in ReportDataCache.
        /// </summary>
        public bool LoadedDesignerForm { get; set; } = true;

        public IEnumerable<string> UsedTableNames => TableNames;
        protected List<Guid> AttributeDefinitions { get; } = new List<Guid>();
        /// <summary>
        /// TableNames and AttributeDefinitions are only appended to in this class, so entries
        /// accumulate over every parameter request and every print.
        /// </summary>
        protected List<string> TableNames { get; } = new List<string>();
        public ReportDataSet DataSetReport => fDataSetReports;

        private void SetEvents()
        {
            BeforePrint += TypicalManagerReport_BeforePrint;
            ParametersRequestSubmit += TypicalManagerReport_ParametersRequestSubmit;
            ParametersRequestBeforeShow += TypicalManagerReport_ParametersRequestBeforeShow;
        }

        /// <summary>
        /// Loads the tables used by dynamic-list parameters and swaps each such parameter's editor
        /// for a lookup holding one row per distinct display value.
        /// </summary>
        private void TypicalManagerReport_ParametersRequestBeforeShow(object sender, ParametersRequestEventArgs e)
        {
            // This query is deferred, so it is re-evaluated when InitializeTableNames reads the
            // data members and again when the filters are collected.
            var dynamicListLookUpSettings =
                e.ParametersInformation.Select(pi => pi.Parameter.LookUpSettings).OfType<DynamicListLookUpSettings>();
            var dataMembers = dynamicListLookUpSettings.Select(ds => ds.DataMember);
            // With isParamData true, every segment of each path, including the last, is added to
            // TableNames.
            InitializeTableNames(dataMembers, true);
            // When two parameters share the last data-member segment and both carry a filter
            // string, the later filter is kept.
            dynamicListLookUpSettings.Where(ds => !string.IsNullOrEmpty(ds.FilterString)).ForEach(ds =>
                fFilterDictionary[ds.DataMember.Split('.').Last()] = ds.FilterString);
            // The tables must be rendered before the loop, because LoadReportData reads rows from
            // fDataSetReports.
            fReportParameterDataHelper.RenderReport(TableNames, fDataSetReports, AttributeDefinitions,
                fFilterDictionary);
            foreach (ParameterInfo pInfo in e.ParametersInformation)
            {
                // A reserved name throws here, before fFilterDictionary.Clear at the end has run.
                ValidateParameterName(pInfo.Parameter);
                if (pInfo.Parameter.LookUpSettings is DynamicListLookUpSettings settings)
                {
                    LookUpEdit lookUp = new LookUpEdit();
                    var dataMemberList = settings.DataMember.Split('.').ToList();
                    // The lookup source holds one row object per distinct display value, so
                    // DisplayMember and ValueMember apply to those row objects.
                    lookUp.Properties.DataSource = FilterDataSourceDuplicates(
                        fReportParameterDataHelper.LoadReportData(dataMemberList, fDataSetReports, AttributeDefinitions, fFilterDictionary).ToList(), settings.DisplayMember);
                    lookUp.Properties.DisplayMember = settings.DisplayMember;
                    lookUp.Properties.ValueMember = settings.ValueMember;
                    lookUp.Properties.Columns.Add(new LookUpColumnInfo(settings.DisplayMember, 0, string.Empty));
                    // The parameter's own lookup source is dropped; the shown values come from the
                    // LookUpEdit built above.
                    pInfo.Parameter.LookUpSettings.DataSource = null;
                    pInfo.Editor = lookUp;
                }
            }

            // Cleared so that filters from this request do not carry over to the next request.
            fFilterDictionary.Clear();
            return;
        }

        public void ValidateParameters()
        {
            // Stops at the first parameter with a reserved name by throwing TechnicalException.
            foreach (Parameter p in Parameters)
                ValidateParameterName(p);
        }

        private void ValidateParameterName(Parameter parameter)
        {
            foreach (var reserverParamName in fSystemUsedParameterNames)
            {
                // For example, "System" and "SYSTEM" both compare equal to "system" here.
                if (string.Compare(parameter.Name, reserverParamName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    throw new TechnicalException("ReportInvalidateParameterName", reserverParamName);
            }
        }


        /// <summary>
        /// Returns the first object for each distinct value of propName. An object with no such
        /// property counts as a null value. Any failure returns the full, unfiltered source.
        /// </summary>
        private IEnumerable<object> FilterDataSourceDuplicates(IReadOnlyCollection<object> dataSource, string propName)
        {
            try
            {
                // Groups keep the order in which values first appear. For example, rows A(x),
                // B(y), C(x) give [A, B]. A failure in GetProperty or in a getter falls through to
                // the catch.
                return dataSource.GroupBy(d => d.GetType().GetProperty(propName)?.GetValue(d, null)).Select(g => g.First()).ToList();
            }
            catch (Exception)
            {
                return dataSource;
            }
        }

        private void TypicalManagerReport_BeforePrint(object sender, CancelEventArgs e)
        {
            var reportHelper = new ReportFilterHelper();
            // Replaces the whole dictionary with the filter strings found in this report.
            fFilterDictionary = reportHelper.GetAllFilterStrings(this);
            var parameterReports = GetDataMembers(Report.Bands);
            // With isParamData false, the last segment (the column) is dropped from ordinary paths
            // before the table names are kept.
            InitializeTableNames(parameterReports, false);
            fReportParameterDataHelper.RenderReport(TableNames, fDataSetReports, AttributeDefinitions,
                fFilterDictionary);
            DataSource = fDataSetReports;
            // The root data member is always the CompanyStandard table, as in InitializeComponent.
            DataMember = "CompanyStandard";
            // The data set is cached only when no cached set exists and LoadedDesignerForm is
            // true, so an existing cached set is never replaced here.
            if (ReportDataCache.ReportDataSet == null && ReportDataCache.ReportDataSet != fDataSetReports && LoadedDesignerForm)
                ReportDataCache.ReportDataSet = fDataSetReports;
        }

        private void TypicalManagerReport_ParametersRequestSubmit(object sender, ParametersRequestEventArgs e)
        {
            if (fShouldRefresh)
                RefreshReportData();
        }

        public void RefreshReportData()
        {
            // After this the data set is empty until the next BeforePrint fills it through
            // RenderReport.
            ReportDataCache.DisposeReportDataSet();
            fDataSetReports = new ReportDataSet();
        }

        private void FillAttributesDefinitionTable()
        {
            ICompanyStandard standard = fReportParameterDataHelper.CompanyStandard;
            // Returns with no columns added when there is no company standard or it has no
            // attribute definitions.
            if (standard?.AttributeDefinitions == null)
                return;
            // The helper writes to a static dictionary, so id-to-name mappings are shared by all
            // reports.
            TypicalManagerReportHelper typicalManagerReportHelper = new TypicalManagerReportHelper();

            foreach (var attributeDefinition in standard.AttributeDefinitions)
            {
                var columnName = attributeDefinition.DefinitionId.ToString();
                // A definition id that already has a column is skipped, so its name is not stored
                // again.
                if (IsAttributeColumnUniqueInDataSet(columnName))
                {
                    fDataSetReports.Attribute_definitions.Columns.Add(new DataColumn(columnName));
                    typicalManagerReportHelper.AddAttributeDefinition(attributeDefinition.DefinitionId.ToString(),
                        attributeDefinition.Name);
                }
            }
        }

        private bool IsAttributeColumnUniqueInDataSet(string definitionId)
        {
            // Compares names with ordinal equality against every existing column.
            return fDataSetReports.Attribute_definitions.Columns.Cast<DataColumn>().All(column => column.ColumnName != definitionId);
        }

        /// <summary>
        /// Traces for isParamData false. "A.B.C", where B is not the attribute-definitions name,
        /// adds A and B. "A.D.g", where D is that name and g parses as a GUID, records g and queues
        /// A and D. "A.C" has an empty datapart and adds A.
        /// </summary>
        private void InitializeTableNames(IEnumerable<string> members, bool isParamData)
        {
            var attributeTableNames = new List<string>();
            var attributeValueGuids = new List<Guid>();

            var attributeDefinitionsName = TableType.Module_Attributes_Attribute_definitions.Name();
            char[] delimiter = { '.' };
            foreach (string member in members)
            {
                // Empty segments are dropped, so "A..B" splits into A and B.
                var datamemberParts = member.Split(delimiter, StringSplitOptions.RemoveEmptyEntries).ToList();

                //  lastPart parameterData:  Attribute_e8aae74d-9892-4a1c-9bba-fbb48108c555
                //  datapart parameterData:  .HLK_PARAMETER_986cf87f-d556-49cb-a943-9c16d9f92901
                //  lastPart otherData:      affenjehrecke_value
                var datapart = isParamData
                    ? datamemberParts.Last()
                    : datamemberParts.Count > 2
                        ? datamemberParts[datamemberParts.Count - 2]
                        : string.Empty;

                // Both a matching datapart and a parseable last segment are needed; otherwise the
                // path goes through the plain table branch.
                if (datapart == attributeDefinitionsName && Guid.TryParse(datamemberParts.Last(), out var attributeGuid))
                {
                    attributeValueGuids.Add(attributeGuid);
                    datamemberParts.RemoveAt(datamemberParts.Count - 1); // remove teh guid
                    attributeTableNames.AddRange(datamemberParts);
                }
                else
                {
                    if (!isParamData)
                        datamemberParts.RemoveAt(datamemberParts.Count - 1);
                    TableNames.AddRange(datamemberParts);
                }
            }

            // Attribute GUIDs are kept only if neither TableNames nor any filter string names an
            // attribute-module table. The attribute table names are added either way. Distinct
            // covers this call only.
            if (!ContainsAttributeTable(TableNames))
                AttributeDefinitions.AddRange(attributeValueGuids.Distinct());
            TableNames.AddRange(attributeTableNames.Distinct());
        }

        private bool ContainsAttributeTable(List<string> tableNames)
        {
            // These ten attribute-module table names are matched against table names exactly and
            // against filter strings by substring.
            var attributeTableNames = new List<string> { TableType.ProductInProject_attributes.Name(), TableType.IO_Module_Module_Attributes.Name(),
                TableType.Electrical_module_Module_attributes.Name(), TableType.Logical_module_Module_attributes.Name(),
                TableType.Scada_module_Module_attributes.Name(),TableType.Logical_templates_Module_attributes.Name(),
                TableType.Scada_templates_Module_attributes.Name(),TableType.Electrical_templates_Module_attributes.Name(),
                TableType.Document_module_Module_attributes.Name(),TableType.Document_template_Module_attributes.Name()};
            // A filter string counts if it contains any of these names anywhere, for example
            // inside a longer expression.
            return tableNames.Exists(tableName => attributeTableNames.Contains(tableName)) ||
                   fFilterDictionary.Values.Any(filterString => attributeTableNames.Exists(filterString.Contains));
        }

        /// <summary>
        /// Walks the bands recursively. The list may hold duplicate and empty data members.
        /// </summary>
        private IEnumerable<string> GetDataMembers(BandCollection bands)
        {
            List<string> members = new List<string>();
            foreach (Band b in bands.Where(band => band.Controls.Count > 0))
                GetControlMembers(b.Controls, members);
            return members;
        }

        private void GetControlMembers(XRControlCollection controls, ICollection<string> members)
        {
            foreach (XRControl c in controls)
            {
                // Every binding's data member is collected, whatever property it binds.
                foreach (XRBinding b in c.DataBindings)
                    members.Add(b.DataMember);
                if (c.Controls.Count > 0)
                    GetControlMembers(c.Controls, members);
            }
        }

        /// <summary>
        /// Sets the page defaults: A4 paper, units of tenths of a millimetre, and Calibri 10 as the
        /// base font.
        /// </summary>
        private void InitializeDefaultReportProperties()
        {
            PaperKind = PaperKind.A4;
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            Font = new Font(DefaultFontFamilyName, DefaultFontSize);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.fDataSetReports = new ReportDataSet();
            this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            ((System.ComponentModel.ISupportInitialize)(this.fDataSetReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // TopMargin
            //
            this.TopMargin.Name = "TopMargin";
            //
            // ReportHeader
            //
            this.ReportHeader.HeightF = 88.54166F;
            this.ReportHeader.Name = "ReportHeader";
            //
            // BottomMargin
            //
            this.BottomMargin.Name = "BottomMargin";
            //
            // fDataSetReports
            //
            this.fDataSetReports.DataSetName = "DataSetReporting";
            this.fDataSetReports.Locale = new System.Globalization.CultureInfo("");
            this.fDataSetReports.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // detailBand1
            //
            this.detailBand1.Name = "detailBand1";
            //
            // TypicalManagerReport
            //
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.ReportHeader,
            this.BottomMargin,
            this.detailBand1});
            this.DataMember = "CompanyStandard";
            this.DataSource = this.fDataSetReports;
            this.Margins = new System.Drawing.Printing.Margins(76, 100, 100, 100);
            this.Version = "11.2";
            ((System.ComponentModel.ISupportInitialize)(this.fDataSetReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }

    /// <summary>
    /// Each call to GetDragHandler creates a new handler bound to the same designer host.
    /// </summary>
    public class TypicalManagerReportFieldListDragDropService : IFieldListDragDropService
    {
        private readonly IDesignerHost fDesignerHost;

        public TypicalManagerReportFieldListDragDropService(IDesignerHost designerHost)
        {
            fDesignerHost = designerHost;
        }

        public IDragHandler GetDragHandler()
        {
            return new TypicalManagerReportFieldDragHandler(fDesignerHost);
        }
    }

    public class TypicalManagerReportFieldDragHandler : FieldDragHandler
    {
        public TypicalManagerReportFieldDragHandler(IDesignerHost host)
            : base(host)
        {

        }

        /// <summary>
        /// The custom path runs only when the member is non-empty, the source is a
        /// DataSetReporting, and the member's table name, trimmed and upper-cased, ends with the
        /// attribute-definitions table name.
        /// </summary>
        public override void HandleDragDrop(object sender, DragEventArgs e)
        {
            string dataMember = string.Empty;
            DataSetReporting dataSource = null;
            DataInfo dataInfo = GetDragDropData(e.Data);
            var member = dataInfo?.Member;
            if (member != null)
                dataMember = member;
            if (dataInfo?.Source is DataSetReporting info)
                dataSource = info;

            if (string.IsNullOrEmpty(dataMember) || dataSource == null)
            {
                base.HandleDragDrop(sender, e);
                return;
            }

            ReportHelper reportHelper = new ReportHelper();
            if (!reportHelper.GetTableName(dataSource, dataMember).ToUpper().Trim()
                .EndsWith(dataSource.Attribute_definitions.TableName.ToUpper().Trim()))
            {
                base.HandleDragDrop(sender, e);
                return;
            }

            // Nothing is added when no control lies under the drop point, after the UI has already
            // been reset.
            base.ResetUI(e);
            var control = base.BandViewSvc.GetControlByScreenPoint(new PointF(e.X, e.Y));
            if (control == null)
                return;
            ReportAttributeField rAttributeField = new ReportAttributeField();
            // The DPI is matched first, so the snapping and the conversions below use bounds in
            // the report's units.
            SyncDpi(rAttributeField, base.RootReport.Dpi);
            PointF location = EvalBandPoint(e, control.Band);
            // The point is snapped within the band, converted to screen coordinates, and then
            // converted to a location relative to the control under the cursor.
            location = base.BandViewSvc.SnapBandPoint(location, control.Band, rAttributeField, new XRControl[1]
            {rAttributeField});
            PointF pointF = base.BandViewSvc.ControlViewToScreen(location, control.Band);
            RectangleF bounds = new RectangleF(pointF, rAttributeField.BoundsF.Size);
            PointF newLocation = base.BandViewSvc.ScreenToControl(bounds, control).Location;
            // The field is added to the designer container before its location and size are set.
            DesignToolHelper.AddToContainer(base.Host, rAttributeField);
            rAttributeField.LocationF = newLocation;
            rAttributeField.SizeF = bounds.Size;
            // The binding has a null data source, so the member resolves against the report's own
            // data source.
            rAttributeField.DataBindings.Add("Text", null, dataMember);
        }

        private DataInfo GetDragDropData(IDataObject dataObject)
        {
            // Only the first dragged item is used. An empty item counts as no data.
            DataInfo[] data = (DataInfo[])dataObject.GetData(typeof(DataInfo[]));
            DataInfo dataInfo = data.GetValue(0) as DataInfo;
            if (dataInfo == null || dataInfo.IsEmpty)
                return null;
            return dataInfo;
        }

        private void SyncDpi(XRControl control, float dpi)
        {
            var prevBounds = control.BoundsF;
            // Bounds are scaled only when the DPIs differ. For example, at control DPI 96 and
            // report DPI 254, a width of 96 becomes 254. Children are converted before the
            // parent's Dpi is set.
            if (Math.Abs(dpi - control.Dpi) > 0)
                prevBounds = GraphicsUnitConverter.Convert(prevBounds, control.Dpi, dpi);
            control.BoundsF = prevBounds;
            foreach (XRControl ctrl in control.Controls)
                SyncDpi(ctrl, dpi);
            control.Dpi = dpi;
        }

    }
}
