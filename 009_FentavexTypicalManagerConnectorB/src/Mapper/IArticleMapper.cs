/*
 * Maps an article DTO onto a given IArticle using article settings, and returns an IArticle.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces.Mapper
{
    public interface IArticleMapper
    {
        IArticle MapArticleDtoToArticle(IArticleDto articleDto, IArticle article, IArticleSetting articleSettings);
    }
}
