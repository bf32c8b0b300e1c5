using System;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class InstanceAttributeHelpers
	{
		public static bool GetAttributeIsEditable(this InstanceAttribute attribute) => attribute.Definition.IsEditable;

		/// <summary>An attribute of an instance counts as selected when the product's configuration selects it.</summary>
		public static bool GetIsSelectedInModule(this InstanceAttribute attribute, InstanceProduct product) =>
			product == null || product.Configuration.IsItemSelected(attribute);

		public static void SetAttributeValueAsObject(this InstanceAttribute attribute, object value) => ((IResettable)attribute).Apply(value);

		/// <summary>
		/// A changed value of the source attribute of a relation is carried to the relation's other attributes.
		/// </summary>
		public static void ExecuteTriggerCommand(this InstanceAttribute attribute, bool valueChanged, bool includeRelated)
		{
			if (includeRelated && attribute.HasRelation) attribute.AttributeRelation.RefreshAttributeBases();
		}

		public static Article GetArticleOrDefault(this InstanceAttributeArticle attribute, Article article) => article is { IsDeleted: false } ? article : null;

		public static int GetCountOrDefault(this InstanceAttributeArticle attribute, int count) => attribute.Article == null ? 0 : count;

		public static void SetPropertyValueWithPersistenceLock<T>(this InstanceAttributeArticle attribute, T value, Action<T> setter)
		{
			lock (attribute) setter(value);
		}
	}
}
