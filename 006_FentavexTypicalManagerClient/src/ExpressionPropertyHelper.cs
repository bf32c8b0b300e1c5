using System;
using System.Linq.Expressions;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// The dotted property path of a lambda, as the grids bind it (x => x.Attribute.Name gives "Attribute.Name").
	/// </summary>
	internal static class ExpressionPropertyHelper
	{
		internal static string GetPropertyName<T>(Expression<Func<T, object>> expression) => Common.UI.ExpressionTools.GetProperty(expression);
	}
}
