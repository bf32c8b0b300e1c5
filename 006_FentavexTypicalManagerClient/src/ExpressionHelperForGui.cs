using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The property path of an expression under the name ExpressionHelperForGui.GetPropertyName that callers use.
	/// </summary>
	internal static class ExpressionHelperForGui
	{
		internal static string GetPropertyName<T>(Expression<Func<T, object>> expression) => ExpressionPropertyHelper.GetPropertyName(expression);
	}
}
