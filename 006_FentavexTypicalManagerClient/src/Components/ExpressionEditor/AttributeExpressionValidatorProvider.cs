/*
 * Supplies the expression editor with a new AttributeExpressionValidator for each context it is
 * asked for, so each validator is built from that context's columns.
 */
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.Data.Filtering.Helpers;

namespace Fentavex.TypicalManager.Client.Components.ExpressionEditor
{
    public class AttributeExpressionValidatorProvider : ICriteriaOperatorValidatorProvider
    {
        #region ICriteriaOperatorValidatorProvider Members

        public ErrorsEvaluatorCriteriaValidator GetCriteriaOperatorValidator(ExpressionEditorContext context)
        {
            return new AttributeExpressionValidator(context);
        }

        #endregion
    }
}
