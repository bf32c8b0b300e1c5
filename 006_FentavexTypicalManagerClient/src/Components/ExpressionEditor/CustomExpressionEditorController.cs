/*
 * Builds an expression editor view whose column list comes from caller-supplied name/type pairs.
 * GetExpressionEditor gets a fresh control from CreateExpressionEditorControl, adds one column per
 * pair to its context, then wraps the control and the starting expression in a
 * CustomExpressionEditorView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Controls.ExpressionEditor;
using DevExpress.DataAccess.ExpressionEditor;
using DevExpress.DataAccess.UI.ExpressionEditor;
using DevExpress.DataAccess.UI.Native.ExpressionEditor;
using DevExpress.LookAndFeel;
using Fentavex.TypicalManager.Client.Components.ExpressionEditor;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Components.ExpressionEditor
{
    internal class CustomExpressionEditorController : ICustomExpressionEditorController
    {
        public ExpressionEditorView GetExpressionEditor(IList<(string, Type)> fields, string expression)
        {
            var expressionEditorControl = CreateExpressionEditorControl();
            // Item1 becomes the column name and Item2 its type; an empty list adds no columns.
            expressionEditorControl.Context.Columns.AddRange(fields.Select(field =>
                new ColumnInfo() { Name = field.Item1, Type = field.Item2 }));

            return new CustomExpressionEditorView(expressionEditorControl, expression);
        }

        /// <summary>
        /// The context is built with two true flags and a colour provider taken from the default
        /// look-and-feel's active skin.
        /// </summary>
        protected static CustomExpressionEditorControl CreateExpressionEditorControl() =>
            new CustomExpressionEditorControl()
            {
                Context = ExpressionEditorContextHelper.CreateContext(true, true, new ExpressionEditorColorProvider(UserLookAndFeel.Default.ActiveLookAndFeel))
            };
    }
}
