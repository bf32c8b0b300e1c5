/*
 * Fills a DevExpress expression editor for one attribute with columns, grouped by category:
 * attribute fields, the attributes in context, product attribute values, system fields and article
 * fields. The constructor stores the owner and the attributes in context, sets the caption, then
 * calls ExtendColumns, which appends each category in a fixed order. Which product values and
 * system fields appear depends on the owner's runtime type and on whether the attribute is a root
 * attribute. Afterwards it installs a validator provider and sorts the editor's functions by name.
 * Column descriptions are built from each attribute's name, type, description and expression.
 */
using DevExpress.Data.Controls.ExpressionEditor;
using Criteria = DevExpress.Data.Filtering;
using System;
using System.Linq;
using System.Text;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System.Reflection;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Components.ExpressionEditor
{
    /// <summary>
    /// A expression editor view to edit attributes.
    /// </summary>
    public class AttributeExpressionEditorView : CustomExpressionEditorView
    {
        /// <summary>
        /// Each attribute becomes a column under "Attribute values". If any of them is an
        /// IAttributeArticle, the article fields are added too.
        /// </summary>
        private readonly IEnumerable<Interface.BusinessLayer.Attribute.IAttributeBase> fAttributesInContext;
        /// <summary>
        /// May be null. Its runtime type picks the product attribute values and, for non-root
        /// attributes, the system fields.
        /// </summary>
        private readonly Interface.BusinessLayer.Basic.ILinkedOwner fAttributeOwner;

        /// <summary>
        /// Category strings passed to every ColumnInfo this view creates.
        /// </summary>
        private const string EXPRESSION_CATEGORY_ATTRIBUTE_FIELDS = "Attribute fields";
        private const string EXPRESSION_CATEGORY_ATTRIBUTE_VALUES = "Attribute values";
        private const string EXPRESSION_CATEGORY_PRODUCT_ATTRIBUTE_VALUES = "Product attribute values";
        private const string EXPRESSION_CATEGORY_SYSTEM_FIELDS = "System fields";
        private const string EXPRESSION_CATEGORY_ARTICLE_FIELDS = "Article fields";

        /// <summary>
        /// Kept lazy because Value is read only when the owner is null, in
        /// AddProductAttributeValues.
        /// </summary>
        private Lazy<ICompanyStandardService> CompanyStandardService { get; }

        /// <summary>
        /// Constructor for a expression editor view to edit attributes.
        /// </summary>
        /// <param name="expressionEditor"></param>
        /// <param name="attributeValues"></param>
        /// <param name="attributesInContext"></param>
        /// <param name="attributeOwner"></param>
        /// <param name="companyStandardService"></param>
        internal AttributeExpressionEditorView(CustomExpressionEditorControl expressionEditor, IAttributeFormInfoValuesDto attributeValues, IEnumerable<Interface.BusinessLayer.Attribute.IAttributeBase> attributesInContext, Interface.BusinessLayer.Basic.ILinkedOwner attributeOwner, Lazy<ICompanyStandardService> companyStandardService) : base(expressionEditor, attributeValues.Expression)
        {
            Guard.AgainstNull(companyStandardService, "ICompanyStandard");

            // Both fields must be set before ExtendColumns runs below, because every column group
            // reads them.
            fAttributeOwner = attributeOwner;
            fAttributesInContext = attributesInContext;

            CompanyStandardService = companyStandardService;

            Caption = $"Expression editor - Attribute: {attributeValues.Name}";
            // The base constructor has already received attributeValues.Expression; this call only
            // adds columns.
            ExtendColumns(attributeValues);

            expressionEditor.Context.CriteriaOperatorValidatorProvider = new AttributeExpressionValidatorProvider();
            // Sorts by name, ignoring case, under the current culture, so "abs" sorts before
            // "Concat".
            expressionEditor.Context.Functions.Sort((x, y) => string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase));
        }

        private void ExtendColumns(IAttributeFormInfoValuesDto attributeValues)
        {
            var context = expressionEditor.Context;

            // Groups are appended in this order. Every group except the article fields is sorted
            // by name within itself.
            context.Columns.AddRange(GetAttributeFields());
            context.Columns.AddRange(GetAttributeValues());
            AddProductAttributeValues(context);
            context.Columns.AddRange(GetSystemFields(attributeValues));
            context.Columns.AddRange(GetArticleFields());
        }

        #region attribute product values

        private void AddProductAttributeValues(ExpressionEditorContext context)
        {
            // The first matching case wins. An owner that is both ITemplateBase and IModuleBase
            // therefore adds nothing, and an owner type that matches no case adds nothing either.
            switch (fAttributeOwner)
            {
                case null:
                    {
                        // With no owner, the definitions come from the company standard held by
                        // the lazily resolved service.
                        context.Columns.AddRange(GetProductAttributeValues(CompanyStandardService.Value.CompanyStandard.AttributeDefinitions));
                        break;
                    }
                case ICompanyStandard companyStandard:
                    {
                        context.Columns.AddRange(GetProductAttributeValues(companyStandard.AttributeDefinitions));
                        break;
                    }
                case ITemplateBase _:
                // Templates and products get no product attribute columns. The when clause repeats
                // the type test already made by the pattern.
                case IProduct _ when fAttributeOwner is IProduct:
                    {
                        break;
                    }
                // module and moduleBase are the same object. Columns are added only when it also
                // implements IProductRelatable.
                case IModuleBase module when fAttributeOwner is IModuleBase moduleBase:
                    {
                        if (moduleBase is IProductRelatable productRelatable)
                        {
                            context.Columns.AddRange(GetProductAttributeValues(GetAttributeDefinitions(module)));
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Uses the related product's attributes. If Product is null, the cast yields null and ?.
        /// gives null, so it falls back to the module's library, read as a company standard.
        /// </summary>
        private IEnumerable<Interface.BusinessLayer.Attribute.IAttributeBase> GetAttributeDefinitions(IModuleBase module)
        {
            module.Cast(out IProductRelatable productRelatable);
            return ((Interface.BusinessLayer.Attribute.IAttributeContainer)productRelatable.Product)?.Attributes ?? ((ICompanyStandard)module.Library).AttributeDefinitions;
        }

        private IEnumerable<ColumnInfo> GetProductAttributeValues(IEnumerable<Interface.BusinessLayer.Attribute.IAttributeBase> allAttributes)
        {
            // For an attribute "Voltage", this yields the column "Product.Attribute.Voltage". The
            // list is materialized with ToList and then ordered by name.
            return allAttributes.Select(attribute => new ColumnInfo(EXPRESSION_CATEGORY_PRODUCT_ATTRIBUTE_VALUES) { Name = $"Product.Attribute.{attribute.Name}", Type = attribute.ToType(), Description = GetDescriptionForExpression(attribute), }).ToList().OrderBy(c => c.Name);
        }

        #endregion

        #region attribute values

        private IEnumerable<ColumnInfo> GetAttributeFields()
        {
            var columnInfoBases = new List<ColumnInfo>();

            // Five fixed fields. After sorting they read Description, Name,
            // SelectionListValueDescription, ValueAsNumeric, ValueAsText.
            columnInfoBases.Add(new ColumnInfo(EXPRESSION_CATEGORY_ATTRIBUTE_FIELDS) { Name = "ValueAsText", Type = typeof(string), Description = "[ValueAsText]" });
            columnInfoBases.Add(new ColumnInfo(EXPRESSION_CATEGORY_ATTRIBUTE_FIELDS) { Name = "ValueAsNumeric", Type = typeof(double), Description = "[ValueAsNumeric]" });
            columnInfoBases.Add(new ColumnInfo(EXPRESSION_CATEGORY_ATTRIBUTE_FIELDS) { Name = "Description", Type = typeof(string), Description = "[Description]" });
            columnInfoBases.Add(new ColumnInfo(EXPRESSION_CATEGORY_ATTRIBUTE_FIELDS) { Name = "Name", Type = typeof(string), Description = "[Name]" });
            columnInfoBases.Add(new ColumnInfo(EXPRESSION_CATEGORY_ATTRIBUTE_FIELDS) { Name = "SelectionListValueDescription", Type = typeof(string), Description = "[SelectionListValueDescription] the description of the selection list value that is selected" });

            return columnInfoBases.OrderBy(x => x.Name);
        }

        private IEnumerable<ColumnInfo> GetAttributeValues()
        {
            // Columns use the bare attribute name, unlike the "Product.Attribute." prefix used for
            // product values.
            return fAttributesInContext.Select(attr => new ColumnInfo(EXPRESSION_CATEGORY_ATTRIBUTE_VALUES) { Name = attr.Name, Type = attr.ToType(), Description = GetDescriptionForExpression(attr), }).ToList().OrderBy(c => c.Name);
        }

        #endregion

        #region article values

        private IEnumerable<ColumnInfo> GetArticleFields()
        {
            // Without an article attribute in context, the whole article category stays empty.
            if (!fAttributesInContext.Any(x => x is Interface.BusinessLayer.Attribute.IAttributeArticle))
            {
                return Enumerable.Empty<ColumnInfo>();
            }

            // One column per property name that GetProperties(true) returns for IArticle.
            var columns = typeof(Interface.BusinessLayer.BusinessObject.IArticle).GetProperties(true).Select(p => CreateArticleField(p.Name)).ToList();

            // Count is appended after the property columns, and this list is returned unsorted, so
            // Count stays last.
            columns.Add(new ColumnInfo(EXPRESSION_CATEGORY_ARTICLE_FIELDS) { Name = "Count", Type = typeof(int), Description = "Example: '[Article01].[Count]' Gets the 'Count' selected in attribute 'Article01'" });
            return columns;
        }

        #endregion

        #region system fields (cam-job, global)

        private IEnumerable<ColumnInfo> GetSystemFields(IAttributeFormInfoValuesDto attributeValues)
        {
            IList<ColumnInfo> columns = new List<ColumnInfo>();

            // A root attribute gets all four system groups whatever its owner is.
            if (attributeValues.IsRoot)
            {
                AddProjectSystemFields(columns);
                AddPanelSystemFields(columns);
                AddProductSystemFields(columns);
                AddModuleSystemFields(columns);

                return columns.OrderBy(c => c.Name);
            }

            // For non-root attributes, each check below is independent. An owner matching several
            // checks gets each matching group, and a null owner gets none, which leaves the list
            // empty.
            if (fAttributeOwner is IProject || fAttributeOwner is IProjectDefinition)
            {
                AddProjectSystemFields(columns);
            }

            if (fAttributeOwner is IPanel || fAttributeOwner is IPanelDefinition)
            {
                AddPanelSystemFields(columns);
            }

            if (fAttributeOwner is IProduct)
            {
                AddProductSystemFields(columns);
            }

            if (fAttributeOwner is IModuleBase)
            {
                AddModuleSystemFields(columns);
            }

            return columns.OrderBy(c => c.Name);
        }

        private void AddProjectSystemFields(IList<ColumnInfo> columns)
        {
            columns.Add(CreateSystemField("Project", "Name"));
            columns.Add(CreateSystemField("Project", "ProjectId"));
            columns.Add(CreateSystemField("Project", "Principal"));
            columns.Add(CreateSystemField("Project", "PrincipalId"));
            columns.Add(CreateSystemField("Project", "EndUser"));
        }

        private void AddPanelSystemFields(IList<ColumnInfo> columns)
        {
            columns.Add(CreateSystemField("Panel", "Name"));
            columns.Add(CreateSystemField("Panel", "Description"));
        }

        private void AddProductSystemFields(IList<ColumnInfo> columns)
        {
            columns.Add(CreateSystemField("Product", "Id"));
        }

        private void AddModuleSystemFields(IList<ColumnInfo> columns)
        {
            columns.Add(CreateSystemField("Module", "Name"));
            columns.Add(CreateSystemField("Module", "Enabled"));
            columns.Add(CreateSystemField("Module", "Selected"));
            columns.Add(CreateSystemField("Module", "Group"));
            columns.Add(CreateSystemField("Module", "SubGroup"));
            columns.Add(CreateSystemField("Module", "Description"));
            columns.Add(CreateSystemField("Module", "Function"));
        }

        #endregion

        #region utils

        private ColumnInfo CreateArticleField(string articleFieldName)
        {
            string articleField = $"Article.{articleFieldName}";
            // The description starts with the bracketed column name and a newline, for example
            // "[Article.Name]".
            var description = $"[{articleField}] {Environment.NewLine}";
            // UserName gets no display name. Every other field has one looked up through the
            // resource service, using the field name as the key.
            if (articleFieldName != "UserName")
            {
                // Resolved again on each call, once per article field.
                var resourceService = ServiceLocator.Resolve<IResourceService>();
                description += $" Display name '{resourceService.GetString(articleFieldName)}'";
            }

            return new ColumnInfo(EXPRESSION_CATEGORY_ARTICLE_FIELDS) { Name = articleField, Type = typeof(string), Description = description };
        }

        private static ColumnInfo CreateSystemField(string systemField, string field)
        {
            // The doubled braces survive string.Format as literal braces around {0}. With
            // systemField "Panel", the text reads "Any '[Panel]' expression is only possible for
            // Panel attributes".
            var description = $"<b>Remark </b> {Environment.NewLine} Any '[{{0}}]' expression is only possible for {{0}} attributes";
            // The name joins group and field, for example "Project.PrincipalId". Every system
            // field is typed as string.
            return new ColumnInfo(EXPRESSION_CATEGORY_SYSTEM_FIELDS) { Name = $"{systemField}.{field}", Type = typeof(string), Description = string.Format(description, systemField) };
        }

        private string GetDescriptionForExpression(Interface.BusinessLayer.Attribute.IAttributeBase attribute)
        {
            // A null attribute gets an empty description rather than an exception.
            if (attribute == null)
            {
                return string.Empty;
            }

            var description = new StringBuilder();

            // The bracketed name comes first, then the type line, so the builder is never empty
            // after these two lines.
            description.AppendLine($"[{attribute.Name}]");
            description.AppendLine($"Type '{attribute.TypeAsString}'");

            if (attribute.Description.IsSpecified())
            {
                description.AppendLine();
                description.AppendLine($"<b>Description</b>");
                description.AppendLine(attribute.Description);
            }

            // The expression section follows the description section when both are present, each
            // preceded by a blank line.
            if (attribute.Expression.IsSpecified())
            {
                // Always true here, because the name and type lines were appended above, so a
                // blank line always precedes the expression section.
                if (description.Length > 0)
                {
                    description.AppendLine();
                }
                description.AppendLine($"<b>Expression</b>");
                // Bare LF line breaks in the expression are turned into CRLF before it is
                // appended.
                description.AppendLine(attribute.Expression.Replace("\n", "\r\n"));
            }

            return description.ToString();
        }
        #endregion
    }
}
