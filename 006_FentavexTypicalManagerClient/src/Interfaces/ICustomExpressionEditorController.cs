/*
 * Builds a DevExpress expression editor view from (string, Type) field pairs and a starting
 * expression.
 */
using System;
using System.Collections.Generic;
using DevExpress.DataAccess.UI.ExpressionEditor;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface ICustomExpressionEditorController
	{
		ExpressionEditorView GetExpressionEditor(IList<(string, Type)> fields, string expression);
	}
}
