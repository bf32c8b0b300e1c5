/*
 * Supplies the DevExpress report designer with a data source name and a display name for each
 * field path of a reporting data set, and returns null for paths it hides. A path first gets the
 * fixed ref-id labels, then must pass IsFieldAccessorsVisible, which combines prefix and suffix
 * tests with a lookup of the dot-joined path in fHiddenItems. A visible path is then labelled by
 * the first rule that applies, in this order: the article-attribute enum, the attribute-definition
 * helper, the exact-match table, a few hard-coded suffix rules, and the ordered suffix list. When
 * none applies, the raw last accessor is used. The two name tables are matched against upper-cased
 * names, and no shown code modifies any of the three tables after they are initialised.
 */
using System.Runtime.Serialization;
using System.Linq;
using System.Collections.Generic;
using DevExpress.Data;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    [Serializable]
    public sealed class ReportDataSet : DataSetReporting, IDisplayNameProvider
    {
        /// <summary>
        /// Exact-match labels keyed by the whole upper-cased last accessor. The dictionary uses the
        /// default case-sensitive comparer, so keys must be written in upper case to be found. It
        /// is consulted before the suffix list, so an entry here overrides any suffix rule: PROJECT
        /// PROJECTPRODUCT gives Project products here, while the suffix entry PROJECTPRODUCT would
        /// have given Project product.
        /// </summary>
        private Dictionary<string, string> fDisplayFieldsEqualsDictionary = new Dictionary<string, string>()
        {
            { "IO MODULE ALLOWED IO SIGNAL TYPE", "Allowed signal types" },
            { "DOCUMENT TYPICAL DOCUMENT MODULE", "Document module" },
            { "DIVIDED DOCUMENT TYPICALS DOCUMENT TEMPLATE", "Template" },
            { "DIVIDED DOCUMENT TYPICALS DOCUMENT", "Document" },
            { "PROJECT DOCUMENTS", "Documents" }, 
            { "DOCUMENT MODULE PROJECT MODULE", "Module" },
            { "MODULE ATTRIBUTES IN RELATION", "Attributes in relation" },
            { "INTERFACES INTERFACEATTRIBUTES", "Interface attributes" },
            { "INTERFACEATTRIBUTES SOURCEINTERFACEATTRIBUTES", "Source interface attribute" },
            { "PROJECT PROJECTPRODUCT", "Project products" },
            { "PROJECT PROJECTSTRUCTURE", "Project structure" },
            { "PROJECTSTRUCTURE PROJECTSTRUCTURE", "Project products" },
            { "NAMEEXTRA", "Name extra" },
            { "PRODUCT INTERFACES", "Interfaces" },
            { "PRODUCTINPROJECT INTERFACES", "Interfaces" },
            { "IDPRODUCT", "Id" },
            { "ROOT ELECTRICAL TYPICALS", "Electrical typicals" },
            { "ROOT LOGICAL TYPICALS", "Logical typicals" },
            { "ROOT SCADA TYPICALS", "Scada typicals" },
            { "ROOT DOCUMENT TYPICALS", "Document typicals" },
            { "ROOT SCADA TEMPLATES", "Scada templates" },
            { "ROOT LOGICAL TEMPLATES", "Logical templates" },
            { "ROOT ELECTRICAL TEMPLATES", "Electrical templates" },
            { "ROOT DOCUMENT TEMPLATES", "Document templates" }
        };
        /// <summary>
        /// Suffix rules scanned in list order by FirstOrDefault, so the first entry whose text ends
        /// the upper-cased name wins. A longer suffix must therefore sit above any shorter one it
        /// ends with: MODULE PRODUCTINPROJECT gives Product because it precedes PRODUCTINPROJECT,
        /// which gives Products. Matching is by characters, not words, so the IO entry also catches
        /// any name ending in those two letters. Keys must be upper case.
        /// </summary>
        private List<(string ReportFromDb, string NewDisplayName)> fDisplayFieldsEndsWithDictionary = new List<(string, string)>()
        {
            (("ARTICLE ATTRIBUTES"), "Article attributes"),
            (("ARTICLE ATTRIBUTES PROJECT OVERVIEW"), "Article overview"),
            (("ARTICLE ATTRIBUTES PANEL OVERVIEW"), "Article overview"),
            (("ATTRIBUTES"), "Attributes"),
            (("PANEL"), "Panel"),
            (("IO"), "IO"),
            (("HARDWARE PRODUCT"), "Is hardware product"),
            (("ELECTRICAL MODULE"), "Electrical modules"),
            (("LOGICAL MODULE"), "Logical modules"),
            (("SCADA MODULE"), "Scada modules"),
            (("DOCUMENT MODULE"), "Document modules"),
            (("ATTRIBUTE DEFINITIONS"), "Attribute definitions"),
            (("VALUE SET"), "Value set"),
            (("IO STATION PRODUCTINPROJECT"), "Product"),
            (("IO UNIT PRODUCTINPROJECT"), "Product"),
            (("PROJECTPRODUCT PRODUCTINPROJECT"), "Product"),
            (("PROJECTSTRUCTURE PRODUCTINPROJECT"), "Product"),
            (("MODULE PRODUCTINPROJECT"), "Product"),
            (("PRODUCTINPROJECT"), "Products"),
            (("PROJECTPRODUCT"), "Project product"),
            (("IO CHANNEL"), "IO channel"),
            (("MODULE IO MODULE"), "IO link"),
            (("IO MODULE"), "IO modules"),
            (("IO MODULES"), "IO modules"),
            (("IO TYPE"), "IO type"),
            (("IO SIGNAL TYPE"), "IO signal type"),
            (("PROJECTSELECTED"), "Selected"),
            (("PROJECTPRODUCT TAG"), "Tag"),
            (("ID TAG"), "Tag id"),
            (("IDSTRUCTURE"), "Structure id"),
            (("STRUCTURECODE"), "Structure code"),
            (("PRODUCT"), "Products"),
            (("ELECTRICAL MODULES"), "Electrical modules"),
            (("TEMPLATE TYPICALS"), "Typicals"),
            (("DIVIDED DOCUMENT TYPICALS"), "Divided document typical"),
            (("DOCUMENT TYPICAL"), "Document typica"),
            (("IDRELATION"), "Relation id"),
            (("SOURCEINTERFACES"), "Source interface"),
            (("IO TYPE IO SIGNAL TYPE"), "IO signal type"),
            (("IO MODULE IO SIGNAL TYPE"), "IO signal type"),
        };        
        /// <summary>
        /// Full dot-joined accessor paths whose fields are hidden. The set ignores case, but
        /// spelling, spaces and dots must match the joined path exactly. An entry hides only that
        /// exact path and not the fields below it: CompanyStandard.Library.Scada modules.Selected
        /// hides Selected under Scada modules, but a longer path through it is not affected.
        /// </summary>
        private HashSet<string> fHiddenItems = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "CompanyStandard.Library.Document modules.Document module ProductInProject",
            "CompanyStandard.Library.Document modules.Document Module IO Module",
            "CompanyStandard.Library.Document modules.Selected",
            "CompanyStandard.Library.Document modules.Function",
            "CompanyStandard.Library.Document modules.Sequence number",
            "CompanyStandard.Library.Document modules.Document typicals.Document typical Divided document typicals",
            "CompanyStandard.Library.Document modules.Document typicals.Document typical Document module",
            "CompanyStandard.Library.Document modules.Document typicals.Selected",
            "CompanyStandard.Library.Scada modules.Scada Module IO Module",
            "CompanyStandard.Library.Scada modules.Scada module ProductInProject",
            "CompanyStandard.Library.Scada modules.Selected",
            "CompanyStandard.Library.Scada modules.Sequence number",
            "CompanyStandard.Library.Scada modules.Function",
            "CompanyStandard.Library.Scada modules.Scada typicals.Template sequence number",
            "CompanyStandard.Library.Scada modules.Scada typicals.Template",
            "CompanyStandard.Library.Scada modules.Scada typicals.Scada typical ProjectProduct",
            "CompanyStandard.Library.Scada modules.Scada typicals.Scada typical Scada module",
            "CompanyStandard.Library.Logical modules.Logical Module IO Module",
            "CompanyStandard.Library.Logical modules.Logical module ProductInProject",
            "CompanyStandard.Library.Logical modules.Function",
            "CompanyStandard.Library.Logical modules.Selected",
            "CompanyStandard.Library.Logical modules.Sequence number",
            "CompanyStandard.Library.Logical modules.Logical typicals.Template",
            "CompanyStandard.Library.Logical modules.Logical typicals.Template sequence number",
            "CompanyStandard.Library.Logical modules.Logical typicals.Logical typical ProjectProduct",
            "CompanyStandard.Library.Logical modules.Logical typicals.Logical typical Logical module",
            "CompanyStandard.Library.Electrical modules.Electrical module panel",
            "CompanyStandard.Library.Electrical modules.Electrical module IO Module",
            "CompanyStandard.Library.Electrical modules.Electrical module ProductInProject",
            "CompanyStandard.Library.Electrical modules.Function",
            "CompanyStandard.Library.Electrical modules.Selected",
            "CompanyStandard.Library.Electrical modules.Sequence number",
            "CompanyStandard.Library.Electrical modules.Electrical typicals.Template sequence number",
            "CompanyStandard.Library.Electrical modules.Electrical typicals.Template",
            "CompanyStandard.Library.Electrical modules.Electrical typicals.Electrical typical ProjectProduct",
            "CompanyStandard.Library.Electrical modules.Electrical typicals.Electrical typical Electrical module",
            "CompanyStandard.Library.Root Electrical typicals.Selected",
            "CompanyStandard.Library.Root Electrical typicals.Sequence number",
            "CompanyStandard.Library.Root Electrical typicals.New template",
            "CompanyStandard.Library.Root Electrical typicals.Template type",
            "CompanyStandard.Library.Root Electrical typicals.Template sequence number",
            "CompanyStandard.Library.Root Electrical typicals.Template",
            "CompanyStandard.Library.Root Electrical typicals.Electrical typical ProjectProduct",
            "CompanyStandard.Library.Root Electrical typicals.Electrical typical Electrical module",
            "CompanyStandard.Library.Root Logical typicals.Selected",
            "CompanyStandard.Library.Root Logical typicals.Sequence number",
            "CompanyStandard.Library.Root Logical typicals.Template sequence number",
            "CompanyStandard.Library.Root Logical typicals.Template type",
            "CompanyStandard.Library.Root Logical typicals.Logical typical ProjectProduct",
            "CompanyStandard.Library.Root Logical typicals.Logical typical Logical module",
            "CompanyStandard.Library.Root Scada typicals.Selected",
            "CompanyStandard.Library.Root Scada typicals.Sequence number",
            "CompanyStandard.Library.Root Scada typicals.Template sequence number",
            "CompanyStandard.Library.Root Scada typicals.Template type",
            "CompanyStandard.Library.Root Scada typicals.Scada typical ProjectProduct",
            "CompanyStandard.Library.Root Scada typicals.Scada typical Scada module",
            "CompanyStandard.Library.Root Document typicals.Sequence number",
            "CompanyStandard.Library.Root Document typicals.Document location",
            "CompanyStandard.Library.Root Document typicals.Document type",
            "CompanyStandard.Library.Root Document typicals.Document typical Divided document typicals",
            "CompanyStandard.Library.Root Document typicals.Document typical Document module",
            "CompanyStandard.Library.Root Scada templates.Selected",
            "CompanyStandard.Library.Root Logical templates.Selected",
            "CompanyStandard.Library.Root Electrical templates.Selected",
            "CompanyStandard.Library.Root Electrical templates.Sequence number",
            "CompanyStandard.Library.Root Document templates.Sequence number",
            "CompanyStandard.Library.Root Document templates.Level position",
            "CompanyStandard.Library.Root Document templates.Document template Divided document typicals",
            "CompanyStandard.Library.Root Document templates.Document template typicals.Document typical Document module",
            "CompanyStandard.Library.Root Document templates.Document template typicals.Document typical Divided document typicals",
            "CompanyStandard.Library.Root Scada templates.Scada template typicals.Scada typical ProjectProduct",
            "CompanyStandard.Library.Root Scada templates.Scada template typicals.Scada typical Scada module",
            "CompanyStandard.Library.Root Scada templates.Scada template typicals.Template sequence number",
            "CompanyStandard.Library.Root Scada templates.Scada template typicals.Template",
            "CompanyStandard.Library.Root Logical templates.Logical template typicals.Logical typical ProjectProduct",
            "CompanyStandard.Library.Root Logical templates.Logical template typicals.Logical typical Logical module",
            "CompanyStandard.Library.Root Logical templates.Logical template typicals.Template sequence number",
            "CompanyStandard.Library.Root Logical templates.Logical template typicals.Template",
            "CompanyStandard.Library.Root Electrical templates.Electrical template typicals.Electrical typical ProjectProduct",
            "CompanyStandard.Library.Root Electrical templates.Electrical template typicals.Electrical typical Electrical module",
            "CompanyStandard.Library.Root Electrical templates.Electrical template typicals.Template",
            "CompanyStandard.Library.Root Electrical templates.Electrical template typicals.Template sequence number"
        };

        /// <summary>
        /// Deserialization constructor; it reads nothing from info, so the instance starts with the
        /// same initial tables as one built by the parameterless constructor.
        /// </summary>
        public ReportDataSet(SerializationInfo info, StreamingContext context): base() { }
        public ReportDataSet() : base() { }

        /// <summary>
        /// Name shown for the data source as a whole; it does not depend on any table or field.
        /// </summary>
        string IDisplayNameProvider.GetDataSourceDisplayName()
        {
            return "Typical manager";
        }

        /// <summary>
        /// Called with the accessor path of one field, root first. Returns null for an empty path
        /// or a hidden field, and otherwise a label.
        /// </summary>
        string IDisplayNameProvider.GetFieldDisplayName(string[] fieldAccessors)
        {
            if (!fieldAccessors.Any())
            {
                return null;
            }
            // Ref-id labels are decided before the visibility test. IsFieldAccessorsVisible hides
            // every name ending in ID, so these fields would otherwise never be labelled, and this
            // branch also skips the CompanyStandard prefix and hidden-set checks. EXTERNAL REF ID
            // is tested first because such a name also ends with REF ID.
            if (fieldAccessors[fieldAccessors.Length - 1].ToUpper().EndsWith("EXTERNAL REF ID"))
            {
                return "External Ref. id";
            }
            else if (fieldAccessors[fieldAccessors.Length - 1].ToUpper().EndsWith("REF ID"))
            {
                return "Ref. id";
            }

            string fieldName = fieldAccessors[fieldAccessors.Length - 1];
            string fieldNameUpper = fieldName.ToUpper();
            // Visibility depends on the whole path, while the label below mostly depends on the
            // last one or two accessors.
            bool isFieldAccessorsVisible = IsFieldAccessorsVisible(fieldNameUpper, fieldAccessors);
            if (!isFieldAccessorsVisible)
            {
                return null;
            }
            return GetFieldDisplayName(fieldNameUpper, fieldName, fieldAccessors);
        }

        /// <summary>
        /// Uses the parent accessor first, then the field name alone. The two parent-based branches
        /// return before the name tables are consulted, so no exact-match or suffix entry can
        /// relabel a field under article attributes or attribute definitions.
        /// </summary>
        private string GetFieldDisplayName(string fieldNameUpper, string fieldName, string[] fieldAccessors)
        {
            // Needs at least four accessors and a parent whose upper-cased name contains ARTICLE
            // ATTRIBUTES anywhere. Both the PROJECT OVERVIEW and PANEL OVERVIEW variants of that
            // parent therefore qualify.
            if (fieldAccessors.Length >= 4 && fieldAccessors[fieldAccessors.Length - 2].ToUpper().Contains("ARTICLE ATTRIBUTES"))
            {
                string upperFieldName = fieldAccessors[fieldAccessors.Length - 1];
                ArticleSettingFields articleSettingField;
                // The field name becomes an enum member name by replacing every space with an
                // underscore, and is parsed ignoring case; for example max length becomes
                // max_length. A name that matches no ArticleSettingFields member is returned
                // unchanged, in its original casing despite the variable name.
                if (!Enum.TryParse(ReplaceCharacters(upperFieldName, " ", "_"), ignoreCase: true, out articleSettingField))
                {
                    return upperFieldName;
                }
                return new TypicalManagerReportHelper().GetDisplayName(articleSettingField);
            }
            else if (fieldAccessors.Length > 2 && fieldAccessors[fieldAccessors.Length - 2].ToUpper().EndsWith("ATTRIBUTE DEFINITIONS"))
            {
                // Exact, case-sensitive comparison, so only Id and KeyId return null here. Every
                // other field under attribute definitions is named by GetAttributeName.
                if (fieldAccessors[fieldAccessors.Length - 1].Equals("Id") || fieldAccessors[fieldAccessors.Length - 1].Equals("KeyId"))
                {
                    return null;
                }
                string upperFieldName = fieldAccessors[fieldAccessors.Length - 1];
                TypicalManagerReportHelper helper = new TypicalManagerReportHelper();
                return helper.GetAttributeName(upperFieldName);
            }

            string displayField;
            // Looked up with the upper-cased name so that it meets the upper-case keys.
            if (fDisplayFieldsEqualsDictionary.TryGetValue(fieldNameUpper, out displayField))
            {
                return displayField;
            }

            // Suffix rules are reached only when no exact key exists.
            return GetFieldDisplayName(fieldNameUpper, fieldName);
        }

        /// <summary>
        /// Suffix-based label that returns the name in its original case when nothing matches. The
        /// three hard-coded checks run before the list and exclude the bare names. For example,
        /// ELECTRICAL MODULE IO STATION becomes IO stations, while IO STATION alone matches no list
        /// entry and comes back unchanged.
        /// </summary>
        private string GetFieldDisplayName(string fieldNameUpper, string fieldName)
        {
            if (fieldNameUpper.EndsWith("IO STATION") && !fieldNameUpper.Equals("IO STATION"))
            {
                return "IO stations";
            }
            if (fieldNameUpper.EndsWith("IO UNIT") && !fieldNameUpper.Equals("IO UNIT"))
            {
                return "IO units";
            }
            // FUNCTION and TAG FUNCTION keep their own names. Any other name ending in FUNCTION,
            // for example SCADA MODULE FUNCTION, is labelled Function.
            if (fieldNameUpper.EndsWith("FUNCTION") && !fieldNameUpper.Equals("FUNCTION") && !fieldNameUpper.Equals("TAG FUNCTION"))
            {
                return "Function";
            }
            // A tuple list has no key lookup, so FirstOrDefault scans it in order. With no match
            // it yields the default tuple, whose Item1 is null; the null check below relies on
            // this to detect that case.
            var displayFieldTuple = fDisplayFieldsEndsWithDictionary.FirstOrDefault(x => fieldNameUpper.EndsWith(x.Item1));
            string displayField = displayFieldTuple.Item1;
            string newDisplayName = displayFieldTuple.Item2;
            if (!string.IsNullOrEmpty(displayField))
            {
                return newDisplayName;
            }

            return fieldName;
        }

        /// <summary>
        /// Returns false at the first rule that hides the field. A field is visible only after
        /// passing every rule, the last being the hidden-set lookup on the dot-joined path.
        /// </summary>
        private bool IsFieldAccessorsVisible(string fieldNameUpper, string[] fieldAccessors)
        {
            string fieldAccessorsJoined = string.Join(".", fieldAccessors);
            // Only the end of the name counts: IdStructure stays visible while ProductId is
            // hidden. Any name ending in the letters id, such as Grid, is hidden too.
            if (fieldAccessors[fieldAccessors.Length - 1].ToUpper().EndsWith("ID"))
            {
                return false; 
            }
            // Only paths whose root accessor starts with CompanyStandard are shown, and this test
            // is case-sensitive.
            if (!fieldAccessors[0].StartsWith("CompanyStandard"))
            {
                return false; 
            }
            // Hides a deeper accessor whose name starts with CompanyStandard. The length check
            // keeps a one-element path, the root itself, visible.
            if (fieldAccessors.Length > 1 && fieldAccessors[fieldAccessors.Length - 1].StartsWith("CompanyStandard"))
            {
                return false;
            }

            // Hides only the three-level tail IO MODULE, IO TYPE, IO TYPE IO SIGNAL TYPE. The
            // signal type of an IO type under any other parent stays visible.
            if (fieldAccessors.Length > 3 && fieldAccessors[fieldAccessors.Length - 3].ToUpper().EndsWith("IO MODULE") && fieldAccessors[fieldAccessors.Length - 2].ToUpper() == "IO TYPE" && fieldAccessors[fieldAccessors.Length - 1].ToUpper() == "IO TYPE IO SIGNAL TYPE")
            {
                return false;
            }

            // fieldNameUpper is already upper case, so the case-insensitive comparison is what
            // lets it match the mixed-case literal.
            if (string.Equals(fieldNameUpper, "IsProjectItem", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return !fHiddenItems.Contains(fieldAccessorsJoined);
        }

        /// <summary>
        /// string.Replace replaces every occurrence, not only the first.
        /// </summary>
        private string ReplaceCharacters(string field, string oldValue, string newValue)
        {
            return field.Replace(oldValue, newValue);
        }
    }
}
