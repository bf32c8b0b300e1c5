using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Brings the active company standard's articles up to date from the article catalogue: each article's catalogue
    /// fields are taken over from the catalogue article of the same number, and the standard keeps the time of the sync.
    /// </summary>
    internal sealed class ArticleSyncService : IArticleSyncService
    {
        private readonly IArticleRepository fArticles;
        private readonly ProgressController fProgress = new ProgressController();
        private IBeeFinityConnector fConnector;

        public ArticleSyncService(IArticleRepository articles) => fArticles = articles;

        private static CompanyStandard Standard => ApplicationContext.Instance.CompanyStandard;

        public bool IsBeeFinityEnabled => Standard?.ArticleSource == ArticleSource.BeeFinity;

        /// <summary>A catalogue standard with its API key set.</summary>
        public bool IsSyncActive => IsBeeFinityEnabled && !string.IsNullOrEmpty(Standard.ArticleApiKey);

        /// <summary>The catalogue connector, in the standard's catalogue language.</summary>
        public IBeeFinityConnector BeeFinityConnector
        {
            get
            {
                fConnector ??= ServiceLocator.Get<IBeeFinityConnector>();
                fConnector.Language = Standard?.ArticleApiLanguage;
                return fConnector;
            }
        }

        public IGuiProgressController GuiAutoUpdateProgress => fProgress;

        /// <summary>The catalogue's article properties and its custom fields, by name (none when the catalogue gives none, as
        /// for a key it refuses).</summary>
        public IList BeeFinityArticlePropertyDisplayValues()
            => typeof(IArticleDto).GetProperties().Where(p => p.PropertyType == typeof(string)).Select(p => new ArticleExternalField { PropertyName = p.Name })
                .Concat((BeeFinityConnector.GetCustomFields() ?? new ICustomFieldDto[0]).Select(f => new ArticleExternalField { PropertyName = f.Name, BeeFinityCustomFieldId = f.RefId }))
                .ToList();

        /// <summary>Every article of the standard, from the catalogue article of its number.</summary>
        public void SyncAllArticles() => Sync(fArticles.GetArticles().ToList(), a => BeeFinityConnector.GetArticleByArticleNumber(a.Article_number));

        /// <summary>The articles the catalogue changed since the last sync, found by their catalogue reference.</summary>
        public void SyncOutdatedArticles()
        {
            var changed = new HashSet<string>(BeeFinityConnector.GetArticleIdentifierDtosByDate(Standard.ArticleApiSyncDate).Select(i => i.BfId?.ToString()));
            Sync(fArticles.GetArticles().Where(a => changed.Contains(a.ExternalRefId)).ToList(), a => BeeFinityConnector.GetArticleByRefId(a.ExternalRefId));
        }

        private void Sync(List<Article> articles, Func<Article, IArticleDto> fetch)
        {
            foreach (var article in articles)
            {
                fProgress.OnUpdate?.Invoke(this, new GuiActionProgress { WaitAction = Interface.Enum.WaitAction.Sync, RunningActionTitle = article.Article_number });
                var dto = fetch(article);
                if (dto != null) Apply(article, dto);
            }
            Standard.ArticleApiSyncDate = DateTime.Now;
            ((DevExpress.Xpo.UnitOfWork)Standard.Session).CommitChanges();
        }

        /// <summary>The catalogue fields of the article, each from the catalogue property of the same meaning.</summary>
        private static void Apply(Article article, IArticleDto dto)
        {
            article.Type_number = dto.TypeNumber;
            article.Description1 = dto.Description;
            article.Order_number = dto.OrderNumber;
            article.EAN_code = dto.GTIN?.ToString();
            article.Manufacturer_code = dto.ManufacturerCode;
            article.Manufacturer_name = dto.ManufacturerName;
            article.Remark1 = dto.Notes;
            article.Product_group = dto.GroupName;
            article.ExternalRefId = dto.BfId?.ToString();
        }

        public string GetValidateBeeFinitySettings(string apiKey) => BeeFinityConnector.ValidateApiKey(apiKey);

        public string GetCompanyName() => BeeFinityConnector.GetCompanyName();

        public (string companyName, IEnumerable<string> languages) GetLanguagesAndCompanyName() => (GetCompanyName(), BeeFinityConnector.GetContentLanguages());

        public IEnumerable<string> GetArticleGroupNames() => BeeFinityConnector.GetContentLanguages();

        public void SaveBeeFinitySettings(string apiKey, string apiLanguage)
        {
            Standard.ArticleApiKey = apiKey;
            Standard.ArticleApiLanguage = apiLanguage;
        }

        /// <summary>A catalogue property an article field can take its value from.</summary>
        private sealed class ArticleExternalField : IArticleSettingExternalField
        {
            public string PropertyName { get; set; }

            public Guid BeeFinityCustomFieldId { get; set; }

            public string PropertyNameTranslated => PropertyName;
        }
    }
}
