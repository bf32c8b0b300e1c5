/*
 * Exposes article-related state from the shared service container, alongside string keys for
 * article fields. That state is the article synchronizer's BeeFinity connector, whether the
 * current company standard counts as a standard article source, and the data service's unit of
 * work used as the session.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ArticleRepository : TypicalServiceBase, IArticleRepository
    {
        private const string ArticleNumberKey = "ArticleNumber";
        private const string TypeNumberKey = "TypeNumber";
        private const string DescriptionKey = "Description";
        private const string ManufacturerCodeKey = "ManufacturerCode";
        private const string ManufacturerNameKey = "ManufacturerName";
        private const string NotesKey = "Notes";
        private const string OrderNumberKey = "OrderNumber";
        private const string GroupNameKey = "GroupName";
        private const string GtinKey = "GTIN";

        /// <summary>
        /// This is an explicit implementation, visible only through IArticleRepository. Get and set
        /// go straight to the synchronizer, so this class keeps no connector of its own.
        /// </summary>
        IBeeFinityConnector IArticleRepository.BeeFinityConnector
        {
            get
            {
                return serviceContainer.ArticleSynchronizer.BeeFinityConnector;
            }
            set
            {
                serviceContainer.ArticleSynchronizer.BeeFinityConnector = value;
            }
        }

        public bool IsCompanyStandard
        {
            get
            {
                // Evaluated on every read, so a change of company standard shows up at once.
                return CompanyStandardExtensions.IsStandardArticleSource(serviceContainer.DataContext.CompanyStandard);
            }
        }

        private Session CurrentSession
        {
            get
            {
                return serviceContainer.DataService.UnitOfWork;
            }
        }
    }
}
