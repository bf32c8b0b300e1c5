using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class CompanyStandardExtensions
    {
        #region Public Methods

        /// <summary>
        /// Only the Catalog source counts as standard; a null standard throws.
        /// </summary>
        public static bool IsStandardArticleSource( this ICompanyStandard e ) => e.ArticleSource == ArticleSource.Catalog;

        #endregion
    }
}
