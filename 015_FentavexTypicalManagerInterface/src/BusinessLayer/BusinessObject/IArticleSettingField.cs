/*
 * Describes one article field within an article setting: its names, ArticleType, import mapping
 * name, definition Guid and external field mapping.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IArticleSettingField : IFentavexOid
    {
        string FieldName { get; }
        string DisplayName { get; }
        ArticleType Type { get; }
        string ImportMapFieldName { get; }

        /// <summary>
        /// ExternalField is the only settable member, so the external mapping can be swapped while
        /// everything else stays fixed through this contract.
        /// </summary>
        IArticleSettingExternalField ExternalField { get; set; }
        Guid DefinitionId { get; }

        IArticleSetting ArticleSetting { get; }
    }
}
