using BusinessObject = Fentavex.TypicalManager.BusinessLayer.BusinessObjects;


namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Applies an article and exposes the current article.
  /// </summary>
  internal interface IArticleHandler
  {
    /// <summary>
    /// Gets or sets the master or parent carrier attribute-item for a row/attribute.
    /// </summary>
    void ApplyArticle(BusinessObject.Article detailCarrierAttributeConfiguration);

    /// <summary>
    /// A detail attribute for a signal.
    /// </summary>
    BusinessObject.Article Article2 { get; }
  }
}
