/*
 * Extends the validator's known properties with dotted paths, so expressions can reach fields
 * through an attribute value. For each column in the two attribute-value categories, it adds one
 * bound property per attribute field and one per article field. Each property is named as the
 * attribute, a dot, then the field, and takes the field's type.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.DataAccess.ExpressionEditor;
using DevExpress.DataAccess.Native.ExpressionEditor;
using ColumnInfo = DevExpress.Data.Controls.ExpressionEditor.ColumnInfo;
using Property = DevExpress.Data.Controls.ExpressionEditor.ColumnInfo;

namespace Fentavex.TypicalManager.Client.Components.ExpressionEditor
{
    public class AttributeExpressionValidator : CriteriaOperatorValidator
    {
        public AttributeExpressionValidator(ExpressionEditorContext context)
            : base(context, true)
        {
            //Add Attribute Values
            IEnumerable<ColumnInfo> attributeValues = context.Columns.Where(x => x.Category == "Attribute values" || x.Category == "Product attribute values");
            //Add Article Fields and Attribute Fields to the Attribute Values
            IList<ColumnInfo> articleFields = context.Columns.Where(x => x.Category == "Article fields").ToList();
            IList<ColumnInfo> attributeFields = context.Columns.Where(x => x.Category == "Attribute fields").ToList();

            // For example, 3 attribute values with 2 attribute fields and 4 article fields add 3 ×
            // (2 + 4) = 18 properties, each shaped like Color.Id.
            foreach (ColumnInfo attribute in attributeValues)
            {
                //Attribute Fields
                foreach (Property attributeField in attributeFields)
                {
                    Properties.Add(new BoundProperty(attribute.Name + "." + attributeField.Name, attributeField.Type));
                }
                //Article Fields
                foreach (Property articleField in articleFields)
                {
                    Properties.Add(new BoundProperty(attribute.Name + "." + articleField.Name, articleField.Type));
                }
            }
        }
    }
}
