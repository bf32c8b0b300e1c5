/*
 * Copies catalogue article data onto an application article, field by field as the article
 * settings link them, and records the article's catalogue id.
 */
using System;
using System.Globalization;
using System.Linq;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces.Mapper;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Mapper
{
    public class ArticleMapper : IArticleMapper
    {
        /// <summary>
        /// Each setting field linked to the catalogue takes the custom field value its id names, else the
        /// article property its PropertyName names; unlinked fields keep their value.
        /// </summary>
        public IArticle MapArticleDtoToArticle(IArticleDto articleDto, IArticle article, IArticleSetting articleSettings)
        {
            foreach (var field in articleSettings.ArticleFieldSettings.Where(f => f.ExternalField != null))
            {
                var externalField = field.ExternalField;
                // A custom field link takes precedence over a property name. When
                // CustomFieldValueDtos is null or has no value with that RefId, SetArticleValue
                // receives null.
                if (externalField.BeeFinityCustomFieldId != Guid.Empty)
                    article.SetArticleValue(field.FieldName, articleDto.CustomFieldValueDtos?
                        .FirstOrDefault(v => v.CustomField?.RefId == externalField.BeeFinityCustomFieldId)?.GetValueAsString());
                else if (!string.IsNullOrEmpty(externalField.PropertyName))
                    article.SetArticleValue(field.FieldName, GetPropertyValue(articleDto, externalField.PropertyName));
            }

            // Overwritten even when BfId is null, so an article without one gets a null
            // ExternalRefId.
            article.ExternalRefId = articleDto.BfId?.ToString();
            return article;
        }

        private static string GetPropertyValue(IArticleDto articleDto, string propertyName)
        {
            // Type.GetProperty on an interface finds only the members that interface declares
            // itself, so IArticleIdentifierDto is searched second. Lookup is case-sensitive, and a
            // name found on neither interface gives a null property.
            var property = typeof(IArticleDto).GetProperty(propertyName) ?? typeof(IArticleIdentifierDto).GetProperty(propertyName);
            // The invariant culture formats numbers and dates the same on every machine, for
            // example Width 2.5 becomes "2.5".
            return Convert.ToString(property?.GetValue(articleDto), CultureInfo.InvariantCulture);
        }
    }
}
