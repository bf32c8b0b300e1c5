using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace AppBootstrap
{
    internal static class ReportExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action) => Guard.Foreach(items, action);

        public static bool IsNotNullOrWhiteSpace(this string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// The article attributes of the project's products and of the modules below them; with onlySelected, an
        /// unselected module is skipped with all below it and only selected articles count.
        /// </summary>
        public static List<IAttributeArticle> FindArticlesOfAttributeContainers(this Project project, bool onlySelected)
        {
            var articles = new List<IAttributeArticle>();
            foreach (var structure in ServiceLocator.Get<IProjectService>().GetAllProductStructureBasesFromProject(project))
                if (structure.Product != null)
                    AddArticles(structure.Product, onlySelected, articles);
            return articles;
        }

        private static void AddArticles(IModuleBase module, bool onlySelected, List<IAttributeArticle> articles)
        {
            if (onlySelected && !module.Selected)
                return;
            articles.AddRange(module.Attributes.OfType<IAttributeArticle>().Where(x => !onlySelected || x.Selected));
            foreach (var child in module.BottomAttributeContainers.OfType<IModuleBase>())
                AddArticles(child, onlySelected, articles);
        }
    }

    internal static class DictionaryMethods
    {
        /// <summary>
        /// The first value under a key stays; an empty key is skipped.
        /// </summary>
        public static void AddEntry<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (key != null && !dictionary.ContainsKey(key))
                dictionary.Add(key, value);
        }
    }
}
