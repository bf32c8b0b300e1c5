/*
 * Turns a report label into a per-row attribute display: for each printed row it looks up one
 * attribute of a project, panel, module or company standard and shows one chosen column of it.
 * When the attribute is missing, unselected or empty, it shows configurable placeholder text and
 * back color instead. Before the report prints, the member of the first data binding is resolved
 * into a parent table and an attribute name or id. For each row, the current DataRowView is
 * classified, and the result picks one of four lookup paths. Lookups go through static caches in
 * AttributeFieldHelper that all instances share and replace in turn, and these caches are cleared
 * once the report has printed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using AppBootstrap;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Localization;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    [DXDisplayName(typeof(ReportAttributeField), "", "", "AttributeField")]
    [XRToolboxSubcategory(5, 0)]
    [Description("Control used to display a specific value of an attribute, this control only work in combination with an Attribute definition.")]
    [ToolboxItem(true)]
    public class ReportAttributeField : XRLabel
    {
        /// <summary>
        /// Chooses which column of the found attribute row is printed; the explicit numbers fix
        /// each member's value regardless of declaration order.
        /// </summary>
        public enum AttributeReportValueType
        {
            /// <summary>
            /// Prints the attribute's Name column; every row type maps this member.
            /// </summary>
            Name = 0,
            /// <summary>
            /// Specification value 
            /// </summary>
            Value = 1,
            /// <summary>
            /// Whether or not the attribute has been selected specification
            /// </summary>
            Selected = 2,
            /// <summary>
            /// Type of attribute
            /// </summary>
            Type = 3,
            /// <summary>
            /// Group of attribute to which the attribute is associated 
            /// </summary>
            Group = 4,
            /// <summary>
            /// Prepared attribute expression
            /// </summary>
            Expression = 5,
            /// <summary>
            /// Prints the Variable column; every row type maps this member.
            /// </summary>
            Variable = 6,
            /// <summary>
            /// Only module attribute rows map this member; project, panel and definition rows fall
            /// to their default case and print the empty appearance.
            /// </summary>
            HasRelation = 7,
            /// <summary>
            /// The original value of the attribute before selecting 
            /// </summary>
            OriginalValue = 8,
            /// <summary>
            /// Whether or not the attribute is read only as defined by customer standard 
            /// </summary>
            ReadOnly = 9,
            /// <summary>
            /// Identifier of the relation in the definition
            /// </summary>
            RelationId = 10,
            /// <summary>
            /// Description of the attribute
            /// </summary>
            Description = 11,
        }

        /// <summary>
        /// Result of classifying the current row: UnKnown leads straight to the not-found
        /// appearance, and each other member picks one lookup path in GetAttributeValue.
        /// </summary>
        public enum DataRowType
        {
            /// <summary>
            /// Declared first, so it is the default value of the enum.
            /// </summary>
            UnKnown,
            /// <summary>
            /// Rows whose attributes are looked up in Module_Attributes by the module id in column
            /// 0.
            /// </summary>
            ModuleAttribute,
            /// <summary>
            /// Rows whose attributes are looked up in Panel_specifications by the panel id in
            /// column 0.
            /// </summary>
            PanelAttribute,
            /// <summary>
            /// Rows whose attributes are looked up in Project_specifications by the project id in
            /// column 0.
            /// </summary>
            ProjectAttribute,
            /// <summary>
            /// Rows whose attributes are looked up in Attribute by the company standard id in
            /// column 2.
            /// </summary>
            DefinitionAttribute
        }

        /// <summary>
        /// Decides what an attribute reported as not selected shows; only module attributes can be
        /// unselected, because the other row types always report selected.
        /// </summary>
        public enum VisibilityType
        {
            /// <summary>
            /// An unselected attribute gets the not-found text and color.
            /// </summary>
            [Description("Only when an attribute is selected")]
            OnlyWhenSelected,
            /// <summary>
            /// An unselected attribute is printed like a selected one.
            /// </summary>
            Always
        }

        /// <summary>
        /// Defaults for the designer properties, which start at these values.
        /// </summary>
        private const string DEFAULT_ATTRIBUTE_NOT_FOUND_TEXT = "-";
        private const string DEFAULT_ATTRIBUTE_EMPTY_TEXT = "";
        /// <summary>
        /// Designer back color captured before printing, so that a found value can restore it after
        /// an earlier row switched the color to the empty or not-found color.
        /// </summary>
        private Color fOriginalColor;
        /// <summary>
        /// Name or definition id resolved from the first data binding; it is used as the lookup key
        /// for every row.
        /// </summary>
        private string fAttributeName;
        /// <summary>
        /// Parent table of the bound member; the row classifier receives it together with each row.
        /// </summary>
        private string fParentTableName;
        /// <summary>
        /// Nearest enclosing detail band, or null when the control sits directly in a band of the
        /// root report.
        /// </summary>
        private DetailReportBand fParentDetailBand;
        /// <summary>
        /// Backing field for ReportDataSet; it stays null until first read or set.
        /// </summary>
        private ReportDataSet fReportDataSet;
        /// <summary>
        /// Classifies each printed row; resolved on the first print.
        /// </summary>
        internal Lazy<IReportRowClassifier> RowClassifier = new Lazy<IReportRowClassifier>(() => ServiceLocator.Resolve<IReportRowClassifier>());

        /// <summary>
        /// The column shown for a found attribute; the attributes keep the designer default in step
        /// with the initializer.
        /// </summary>
        [SRCategory((ReportStringId)167)]
        [DisplayName("Attribute Value Type")]
        [Description("Value type of the attribute to display in the Attribute Field.")]
        [DefaultValue(AttributeReportValueType.Value)]
        [TypeConverter(typeof(AttributeValueTypeConverter))]
        [Bindable(false)]
        public AttributeReportValueType ValueType { get; set; } = AttributeReportValueType.Value;
        /// <summary>
        /// Printed when the row is UnKnown, the attribute is absent, or it is unselected under
        /// OnlyWhenSelected.
        /// </summary>
        [DefaultValue(DEFAULT_ATTRIBUTE_NOT_FOUND_TEXT)]
        [SRCategory((ReportStringId)167)]
        [Description("Text to set in the Attribute Field if the attribute can not be found.")]
        [DisplayName("Attribute Not Found Text")]
        [Bindable(false)]
        public string AttributeNotFoundText { get; set; } = DEFAULT_ATTRIBUTE_NOT_FOUND_TEXT;
        /// <summary>
        /// Back color used together with AttributeNotFoundText.
        /// </summary>
        [SRCategory((ReportStringId)167)]
        [Bindable(false)]
        [DefaultValue(typeof(Color), "Gray")]
        [DisplayName("Attribute Not Found Color")]
        [Description("Color to set as the background color of the Attribute Field, if the attribute can not be found.")]
        public Color AttributeNotFoundColor { get; set; } = Color.Gray;
        /// <summary>
        /// Printed when the attribute was found and selected but the chosen column is null or
        /// empty.
        /// </summary>
        [Description("Text to set in the Attribute Field if the attribute is empty.")]
        [SRCategory((ReportStringId)167)]
        [Bindable(false)]
        [DefaultValue(DEFAULT_ATTRIBUTE_EMPTY_TEXT)]
        [DisplayName("Attribute Empty Text")]
        public string AttributeEmptyText { get; set; } = DEFAULT_ATTRIBUTE_EMPTY_TEXT;
        /// <summary>
        /// Back color used together with AttributeEmptyText.
        /// </summary>
        [Description("Color to set as the background color of the Attribute Field, if the attribute is empty.")]
        [SRCategory((ReportStringId)167)]
        [Bindable(false)]
        [DefaultValue(typeof(Color), "Transparent")]
        [DisplayName("Attribute Empty Color")]
        public Color AttributeEmptyColor { get; set; } = Color.Transparent;
        /// <summary>
        /// Has no initializer, so it starts at OnlyWhenSelected, the enum's zero value, matching
        /// its DefaultValue.
        /// </summary>
        [Description("Changes how the attribute should behave when the attribute is not selected.")]
        [DisplayName("Attribute Visibility")]
        [SRCategory((ReportStringId)167)]
        [DefaultValue(VisibilityType.OnlyWhenSelected)]
        [TypeConverter(typeof(AttributeVisibilityTypeConverter))]
        [Bindable(false)]
        public VisibilityType AttributeVisibility { get; set; }
        /// <summary>
        /// Data set searched for attribute rows; the setter lets callers supply one instead of
        /// using the report's data source.
        /// </summary>
        internal ReportDataSet ReportDataSet
        {
            get
            {
                // On first read, casts the root report's DataSource and keeps it; a data source of
                // any other type makes the cast throw.
                return fReportDataSet ??= (ReportDataSet)RootReport.DataSource;
            }

            set { fReportDataSet = value; }
        }

        protected override void BeforeReportPrint()
        {
            // Taken before any row is printed, while BackColor still holds the designer value.
            fOriginalColor = BackColor;
            base.BeforeReportPrint();
            // Found once per run; OnBeforePrint reads the current row from this band.
            fParentDetailBand = GetParentDetailReportBand(Parent);
            // Null when the root report is not a TypicalManagerReport; it is used only to resolve
            // the binding member.
            var dataSetReporting = GetDataSetReporting();

            // Without a binding no name is resolved, and fAttributeName keeps whatever value it
            // already had.
            if (DataBindings.Count <= 0)
            {
                return;
            }

            var (tableName, attributeName) = GetAttributeAndTableName(DataBindings, dataSetReporting);

            // An empty resolved name leaves the previous name and table in place.
            if (!string.IsNullOrEmpty(attributeName))
            {
                fAttributeName = attributeName;
                fParentTableName = tableName;
            }
        }

        protected override void AfterReportPrint()
        {
            base.AfterReportPrint();
            // The caches are static and shared by every attribute field, so clearing them here
            // stops rows cached during this run from answering lookups in a later run.
            AttributeFieldHelper.ClearAttributeFieldHelper();
        }

        /// <summary>
        /// Runs once per printed row, and every call rewrites both Text and BackColor.
        /// </summary>
        protected override void OnBeforePrint(PrintEventArgs e)
        {
            base.OnBeforePrint(e);
            DataRowView dataRow = null;

            // Inside a detail band, the band's current row is the one being printed.
            if (fParentDetailBand != null)
            {
                dataRow = fParentDetailBand.GetCurrentRow() as DataRowView;
            }
            else if ((Parent?.Parent.Band as XtraReport) != null)
            {
                // Without a detail band, the control sits in a band of the root report, so the
                // report's own current row is used.
                dataRow = ((XtraReportBase)(Parent.Parent.Band)).GetCurrentRow() as DataRowView;
            }

            // The first use of RowClassifier resolves it from ServiceLocator; the table name from
            // BeforeReportPrint helps classify the row.
            DataRowType dataRowType = RowClassifier.Value.ClassifyRow(dataRow, fParentTableName);

            if (dataRowType != DataRowType.UnKnown)
            {
                SetAttributeValueInAttributeField(fAttributeName, dataRow, dataRowType);
            }
            else
            {
                SetAttributeNotFoundAppearance();
            }
        }

        /// <summary>
        /// Reads only the first binding's DataMember and lets ReportHelper split it into parent
        /// table and property name; an empty collection yields two empty strings.
        /// </summary>
        private (string tableName, string attributeName) GetAttributeAndTableName(XRBindingCollection xRBindingCollection,
            DataSetReporting dataSet)
        {
            if (xRBindingCollection.Count == 0)
            {
                return new(string.Empty, string.Empty);
            }

            string dataMember = xRBindingCollection[0].DataMember;

            ReportHelper reportHelper = new();
            return reportHelper.GetParentTableAndPropertyName(dataSet, dataMember);
        }

        /// <summary>
        /// Sends the lookup to the right table and reports whether the attribute was found and
        /// whether it is selected; only module rows can report unselected, and the others are
        /// always selected.
        /// </summary>
        private string GetAttributeValue(string attributeDefinitionId, DataRowView dataRow, DataRowType dataRowType,
            out bool attributeFound, out bool attributeSelected)
        {
            switch (dataRowType)
            {
                case DataRowType.ModuleAttribute:
                    return GetValueFromProjectModuleAttribute(attributeDefinitionId, dataRow, out attributeFound, out attributeSelected);
                case DataRowType.ProjectAttribute:
                    attributeSelected = true;
                    return GetValueFromProjectAttribute(attributeDefinitionId, dataRow, out attributeFound);
                case DataRowType.PanelAttribute:
                    attributeSelected = true;
                    return GetValueFromPanelAttribute(attributeDefinitionId, dataRow, out attributeFound);
                case DataRowType.DefinitionAttribute:
                    attributeSelected = true;
                    return GetValueFromCompanyStandardAttribute(attributeDefinitionId, dataRow, out attributeFound);

                // An UnKnown row is neither found nor selected, so the caller shows the not-found
                // appearance.
                default:
                    attributeSelected = false;
                    attributeFound = false;
                    return string.Empty;
            }
        }

        /// <summary>
        /// Applies one of three appearances; a lookup may also rebuild the shared caches as a side
        /// effect.
        /// </summary>
        internal void SetAttributeValueInAttributeField(string attributeDefinitionId, DataRowView dataRow,
            DataRowType dataRowType)
        {
            var value = GetAttributeValue(attributeDefinitionId, dataRow, dataRowType, out bool attributeFound, out bool attributeSelected);
            
            // && binds tighter than ||: for example, found=true, selected=false and Always gives
            // false, so the field goes on to the empty or found branch.
            if (!attributeFound || !attributeSelected && AttributeVisibility == VisibilityType.OnlyWhenSelected)
            {
                SetAttributeNotFoundAppearance();
            }
            else if (string.IsNullOrEmpty(value))
            {
                SetAttributeEmptyAppearance();
            }
            else
            {
                SetAttributeFoundAppearance(value);
            }
        }

        private void SetAttributeEmptyAppearance()
        {
            Text = AttributeEmptyText;
            BackColor = AttributeEmptyColor;
        }

        private void SetAttributeNotFoundAppearance()
        {
            Text = AttributeNotFoundText;
            BackColor = AttributeNotFoundColor;
        }

        /// <summary>
        /// Restores the back color captured before printing, undoing any empty or not-found color
        /// left by an earlier row.
        /// </summary>
        private void SetAttributeFoundAppearance(string value)
        {
            Text = value;
            BackColor = fOriginalColor;
        }

        /// <summary>
        /// HasRelation, ReadOnly and RelationId have no case here, so they return an empty string
        /// and end up with the empty appearance.
        /// </summary>
        private string GetValueFromProjectAttribute(string attributeDefinitionId, DataRowView dataRow,
            out bool attributeFound)
        {
            DataSetReporting.Project_specificationsRow attributeFromProjectSpecification =
                GetAttributeFromProjectSpecification(attributeDefinitionId, dataRow);

            if (attributeFromProjectSpecification == null)
            {
                attributeFound = false;
                return string.Empty;
            }

            attributeFound = true;

            switch (ValueType)
            {
                case AttributeReportValueType.Expression:
                    return attributeFromProjectSpecification.Expression;
                case AttributeReportValueType.Group:
                    return attributeFromProjectSpecification.Attributegroup;
                case AttributeReportValueType.Name:
                    return attributeFromProjectSpecification.Name;
                case AttributeReportValueType.Description:
                    return attributeFromProjectSpecification.Description;
                case AttributeReportValueType.Type:
                    return attributeFromProjectSpecification.Type;
                case AttributeReportValueType.Value:
                    return attributeFromProjectSpecification.Value;
                case AttributeReportValueType.Variable:
                    return attributeFromProjectSpecification.Variable;
                case AttributeReportValueType.Selected:
                    // Selected is a typed column that is turned into text; with ValueType Selected
                    // the field prints that text.
                    return attributeFromProjectSpecification.Selected.ToString();
                case AttributeReportValueType.OriginalValue:
                    return attributeFromProjectSpecification.Original_value;

                default:
                    return string.Empty;
            }
        }

        private DataSetReporting.Project_specificationsRow GetAttributeFromProjectSpecification(string
            attributeDefinitionId, DataRowView dataRow)
        {
            // Takes column 0 of the current row as the project id; a value that is not a Guid
            // makes the cast throw.
            Guid projectId = (Guid)dataRow.Row.ItemArray[0];

            // A cache hit needs both the same row type and the same project id; otherwise the
            // cache is rebuilt below.
            if (AttributeFieldHelper.DataType == DataRowType.ProjectAttribute && AttributeFieldHelper.ProjectId == projectId
            )
            {
                if (AttributeFieldHelper.AttributeValues.ContainsKey(attributeDefinitionId))
                {
                    return AttributeFieldHelper.AttributeValues[attributeDefinitionId] as DataSetReporting.Project_specificationsRow;
                }

                // The cache already holds every row for this project, so a missing key means the
                // attribute does not exist.
                return null;
            }

            // Records the new cache owner before rebuilding, so later rows with this project id
            // hit the cache.
            AttributeFieldHelper.ProjectId = projectId;
            AttributeFieldHelper.DataType = DataRowType.ProjectAttribute;
            return GetAttributeFromNewDictionary(attributeDefinitionId,
                ReportDataSet.Project_specifications.Where(att => att.ProjectId == projectId)
                );
        }

        /// <summary>
        /// Same mapping as the project path: HasRelation, ReadOnly and RelationId return an empty
        /// string.
        /// </summary>
        private string GetValueFromPanelAttribute(string attributeDefinitionId, DataRowView dataRow, out bool attributeFound)
        {
            DataSetReporting.Panel_specificationsRow attributeFromPanelSpecification = GetAttributeFromPanelSpecification(attributeDefinitionId, dataRow);

            if (attributeFromPanelSpecification == null)
            {
                attributeFound = false;
                return string.Empty;
            }

            attributeFound = true;

            switch (ValueType)
            {
                case AttributeReportValueType.Expression:
                    return attributeFromPanelSpecification.Expression;
                case AttributeReportValueType.Group:
                    return attributeFromPanelSpecification.Attributegroup;
                case AttributeReportValueType.Name:
                    return attributeFromPanelSpecification.Name;
                case AttributeReportValueType.Description:
                    return attributeFromPanelSpecification.Description;
                case AttributeReportValueType.Type:
                    return attributeFromPanelSpecification.Type;
                case AttributeReportValueType.Value:
                    return attributeFromPanelSpecification.Value;
                case AttributeReportValueType.Variable:
                    return attributeFromPanelSpecification.Variable;
                case AttributeReportValueType.Selected:
                    return attributeFromPanelSpecification.Selected.ToString();
                case AttributeReportValueType.OriginalValue:
                    return attributeFromPanelSpecification.Original_value;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Works like the project cache but is keyed by panel id; a change of panel or of row type
        /// replaces the shared AttributeValues.
        /// </summary>
        private DataSetReporting.Panel_specificationsRow GetAttributeFromPanelSpecification(string attributeName, DataRowView dataRow)
        {
            Guid panelId = (Guid)dataRow.Row.ItemArray[0];

            if (AttributeFieldHelper.DataType == DataRowType.PanelAttribute && AttributeFieldHelper.PanelId == panelId)
            {
                if (AttributeFieldHelper.AttributeValues.ContainsKey(attributeName))
                {
                    return AttributeFieldHelper.AttributeValues[attributeName] as DataSetReporting.Panel_specificationsRow;
                }

                return null;
            }

            AttributeFieldHelper.PanelId = panelId;
            AttributeFieldHelper.DataType = DataRowType.PanelAttribute;
            return GetAttributeFromNewDictionary(attributeName, ReportDataSet.Panel_specifications.Where(att => att.PanelId == panelId)
            );
        }

        /// <summary>
        /// Only seven value types are mapped; Value, OriginalValue, HasRelation, ReadOnly and
        /// RelationId return an empty string here and print the empty appearance.
        /// </summary>
        private string GetValueFromCompanyStandardAttribute(string attributeDefinitionId, DataRowView dataRow, out bool attributeFound)
        {
            DataSetReporting.AttributeRow attributeFromAttributeDefinition = GetAttributeFromAttributeDefinition(attributeDefinitionId, dataRow);

            if (attributeFromAttributeDefinition == null)
            {
                attributeFound = false;
                return string.Empty;
            }

            attributeFound = true;

            switch (ValueType)
            {
                case AttributeReportValueType.Expression:
                    return attributeFromAttributeDefinition.Expression;
                case AttributeReportValueType.Group:
                    return attributeFromAttributeDefinition.Attributegroup;
                case AttributeReportValueType.Name:
                    return attributeFromAttributeDefinition.Name;
                case AttributeReportValueType.Description:
                    return attributeFromAttributeDefinition.Description;
                case AttributeReportValueType.Type:
                    return attributeFromAttributeDefinition.Type;
                case AttributeReportValueType.Variable:
                    return attributeFromAttributeDefinition.Variable;
                case AttributeReportValueType.Selected:
                    return attributeFromAttributeDefinition.Selected.ToString();

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Reads the company standard id from column 2 of the row, unlike the other paths, which
        /// use column 0.
        /// </summary>
        private DataSetReporting.AttributeRow GetAttributeFromAttributeDefinition(string attributeDefinitionId, DataRowView dataRow)
        {
            Guid companyStandardId = (Guid)dataRow.Row.ItemArray[2];

            if (AttributeFieldHelper.DataType == DataRowType.DefinitionAttribute && AttributeFieldHelper.CompanyStandardId == companyStandardId)
            {
                if (AttributeFieldHelper.AttributeValues.ContainsKey(attributeDefinitionId))
                {
                    return AttributeFieldHelper.AttributeValues[attributeDefinitionId] as DataSetReporting.AttributeRow;
                }

                return null;
            }

            // Rebuilds AttributeValues from the Attribute rows of this company standard alone.
            AttributeFieldHelper.CompanyStandardId = companyStandardId;
            AttributeFieldHelper.DataType = DataRowType.DefinitionAttribute;
            return GetAttributeFromNewDictionary(attributeDefinitionId,
                ReportDataSet.Attribute.Where(att => att.CompanyStandardId == companyStandardId));
        }

        /// <summary>
        /// Module rows are the only ones that can be unselected, and the only ones that map every
        /// value type.
        /// </summary>
        private string GetValueFromProjectModuleAttribute(string attributeDefinitionId, DataRowView dataRow, out bool attributeFound, out bool attributeSelected)
        {
            DataSetReporting.Module_AttributesRow attributeFromProjectModule = GetAttributeFromProjectModule(attributeDefinitionId, dataRow);

            if (attributeFromProjectModule == null)
            {
                attributeSelected = false;
                attributeFound = false;
                return string.Empty;
            }

            attributeFound = true;
            // Rows that are not project items always count as selected; project items count as
            // selected only when their Selected flag is set.
            attributeSelected = !attributeFromProjectModule.IsProjectItem || attributeFromProjectModule.Selected;

            switch (ValueType)
            {
                case AttributeReportValueType.Expression:
                    return attributeFromProjectModule.Expression;
                case AttributeReportValueType.Group:
                    return attributeFromProjectModule.Attributegroup;
                case AttributeReportValueType.Name:
                    return attributeFromProjectModule.Name;
                case AttributeReportValueType.Description:
                    return attributeFromProjectModule.Description;
                case AttributeReportValueType.Type:
                    return attributeFromProjectModule.Type;
                case AttributeReportValueType.Value:
                    return attributeFromProjectModule.Value;
                case AttributeReportValueType.Variable:
                    return attributeFromProjectModule.Variable;
                case AttributeReportValueType.Selected:
                    return attributeFromProjectModule.Selected.ToString();
                case AttributeReportValueType.OriginalValue:
                    return attributeFromProjectModule.Original_value;
                case AttributeReportValueType.HasRelation:
                    return attributeFromProjectModule.Has_relation.ToString();
                case AttributeReportValueType.ReadOnly:
                    return attributeFromProjectModule.Read_only.ToString();
                case AttributeReportValueType.RelationId:
                    // A typed row throws when a null column is read, so the null check has to come
                    // first.
                    return !attributeFromProjectModule.IsIdRelationNull() ? attributeFromProjectModule.IdRelation.ToString() : string.Empty;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds a two-level cache once for all modules, mapping module id to that module's
        /// name/definition-id dictionary; it is kept separate from AttributeValues and rebuilt only
        /// when null or empty.
        /// </summary>
        private DataSetReporting.Module_AttributesRow GetAttributeFromProjectModule(string attributeName, DataRowView dataRow)
        {
            Guid moduleId = (Guid)dataRow.Row.ItemArray[0];

            // When Module_Attributes has no rows, the built dictionary is empty and is built again
            // on every call.
            if (AttributeFieldHelper.ModuleAttributeValues != null && AttributeFieldHelper.ModuleAttributeValues.Count > 0)
            {
                if (AttributeFieldHelper.ModuleAttributeValues.ContainsKey(moduleId))
                {
                    Dictionary<string, DataRow> dictionary = AttributeFieldHelper.ModuleAttributeValues[moduleId];
                    if (dictionary.ContainsKey(attributeName))
                    {
                        return dictionary[attributeName] as DataSetReporting.Module_AttributesRow;
                    }
                }
            }
            else
            {
                // GroupBy yields one group per ModuleId, so ToDictionary gets unique keys, and
                // CreateDictionary indexes each module's rows.
                AttributeFieldHelper.ModuleAttributeValues = ReportDataSet.Module_Attributes
                    .GroupBy(att => att.ModuleId).Select(module => module).ToDictionary(x => x.Key, CreateDictionary);
                // Changing DataType here makes the next project, panel or definition lookup miss
                // its cache and rebuild it.
                AttributeFieldHelper.DataType = DataRowType.ModuleAttribute;

                if (AttributeFieldHelper.ModuleAttributeValues.ContainsKey(moduleId))
                {
                    Dictionary<string, DataRow> dictionary = AttributeFieldHelper.ModuleAttributeValues[moduleId];
                    if (dictionary.ContainsKey(attributeName))
                    {
                        return dictionary[attributeName] as DataSetReporting.Module_AttributesRow;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the shared AttributeValues with an index of the given rows, then returns the
        /// row for the key, or null when the key is absent.
        /// </summary>
        private T GetAttributeFromNewDictionary<T>(string attributeIdentifier, EnumerableRowCollection<T> attributes)
            where T : DataRow
        {
            AttributeFieldHelper.AttributeValues = CreateDictionary(attributes);
            return AttributeFieldHelper.AttributeValues.ContainsKey(attributeIdentifier)
                ? AttributeFieldHelper.AttributeValues[attributeIdentifier] as T
                : default(T);
        }

        /// <summary>
        /// Indexes each row under both its definition id and its name, so a binding may name
        /// either.
        /// </summary>
        private Dictionary<string, DataRow> CreateDictionary<T>(IEnumerable<T> attributes) where T : DataRow
        {
            Dictionary<string, DataRow> attributeValues = new();
            foreach (T attribute in attributes)
            {
                string attributeDefinitionId = GetAttributeDefinitionId(attribute);
                string attributeName = GetAttributeName(attribute);

                DictionaryMethods.AddEntry<string, DataRow>(attributeValues, attributeDefinitionId, attribute);
                DictionaryMethods.AddEntry<string, DataRow>(attributeValues, attributeName, attribute);
            }

            return attributeValues;
        }

        /// <summary>
        /// Only the four typed rows of this data set are supported; any other type throws
        /// TechnicalException.
        /// </summary>
        private string GetAttributeDefinitionId<T>(T attribute)
        {
            switch (attribute)
            {
                case DataSetReporting.Project_specificationsRow project:
                    return project.DefinitionId;

                case DataSetReporting.Panel_specificationsRow panel:
                    return panel.DefinitionId;

                case DataSetReporting.AttributeRow definition:
                    return definition.DefinitionId;

                case DataSetReporting.Module_AttributesRow module:
                    return module.DefinitionId;

                default:
                    throw new TechnicalException("Unknown Report attribute Type");
            }
        }

        /// <summary>
        /// Same set of row types as GetAttributeDefinitionId; any other type throws.
        /// </summary>
        private string GetAttributeName<T>(T attribute)
        {
            switch (attribute)
            {
                case DataSetReporting.Project_specificationsRow project:
                    return project.Name;

                case DataSetReporting.Panel_specificationsRow panel:
                    return panel.Name;

                case DataSetReporting.AttributeRow definition:
                    return definition.Name;

                case DataSetReporting.Module_AttributesRow module:
                    return module.Name;

                default:
                    throw new TechnicalException("Unknown Report attribute Type");
            }
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first DetailReportBand, or null at the top of
        /// the chain.
        /// </summary>
        private DetailReportBand GetParentDetailReportBand(XRControl xrControl)
        {
            while (true)
            {
                if (xrControl != null)
                {
                    switch (xrControl)
                    {
                        case DetailReportBand detailReportBand:
                            return detailReportBand;
                        default:
                            xrControl = xrControl.Parent;
                            continue;
                    }
                }

                return null;
            }
        }

        private DataSetReporting GetDataSetReporting()
        {
            return (RootReport as TypicalManagerReport)?.DataSetReport;
        }
    }
}
