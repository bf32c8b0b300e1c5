/*
 * Holds the per-field settings for articles. Each IArticleSettingField refers back to its owner
 * through its ArticleSetting property.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IArticleSetting : IFentavexOid
    {
        IEnumerable<IArticleSettingField> ArticleFieldSettings { get; }
    }
}
