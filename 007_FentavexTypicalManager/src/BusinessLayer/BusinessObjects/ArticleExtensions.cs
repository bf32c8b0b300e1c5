using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

public static class ArticleExtensions
{
    /// <summary>
    /// Returns empty for a null article or empty name, and null when no public property matches.
    /// Spaces become underscores and case is ignored, so "Rated Current" matches a property named
    /// Rated_Current.
    /// </summary>
    public static string GetArticleValue(this IArticle e, string x)
    {
        if (e == null || StringChecks.IsNullOrEmptyText(x))
        {
            return string.Empty;
        }

        var y = GetClassificationPropertyName(x);
        var ye = GetClassificationPropertyInfo(e, y);
        if (ye == null)
        {
            return null;
        }

        return StringChecks.IsBlank(ye.GetValue(e));
    }


    /// <summary>
    /// Gets the classification property information.
    /// </summary>
    /// <param name="e">The e.</param>
    /// <param name="x">The x.</param>
    /// <returns></returns>
    private static System.Reflection.PropertyInfo GetClassificationPropertyInfo(IArticle e, string x)
    {
        // Public instance properties only. Two properties whose names differ only by case make
        // GetProperty throw AmbiguousMatchException.
        return e.GetType().GetProperty(x,
            System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Instance |
            System.Reflection.BindingFlags.Public);
    }


    /// <summary>
    /// Gets the name of the classification property.
    /// </summary>
    /// <param name="e">The e.</param>
    /// <returns></returns>
    private static string GetClassificationPropertyName(string e)
    {
        return e.Replace(' ', '_');
    }
}
