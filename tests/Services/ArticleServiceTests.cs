/*
 * Builds a company standard with two articles and one field setting, makes it the application's
 * current standard, and queries the article service that the locator resolves. The standard is
 * cleared in finally because ApplicationContext.Instance is shared with later tests.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The article screens' service as the kernel binds it, over the active company standard's articles.
    /// </summary>
    public class ArticleServiceTests
    {
        [Fact]
        public void ArticlesAreFoundByNumberCountedWhereUsedAndTheirFieldsNamedBothWays()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var standard = new CompanyStandard(uow) { Name = "CS" };
            var setting = new ArticleSetting(uow);
            standard.ArticleSettings.Add(setting);
            setting.ArticleFieldSettings.Add(new ArticleSettingField(uow) { FieldName = "Description1", DisplayName = "Text" });
            var motor = new Article(uow) { Article_number = "M-1" };
            var valve = new Article(uow) { Article_number = "V-1" };
            standard.Articles.Add(motor);
            standard.Articles.Add(valve);
            // These references set only the Article, and both point to the motor, so the motor has
            // two uses and the valve has none.
            new AttributeArticle(uow) { Article = motor };
            new AttributeArticle(uow) { Article = motor };
            ApplicationContext.Instance.CompanyStandard = standard;
            try
            {
                var articles = ServiceLocator.Resolve<IArticleService>();
                var used = new Dictionary<string, int>();

                // The count is the total over both articles (2 + 0). The dictionary lists only
                // numbers that are used, so the valve is not in it.
                Assert.Equal(2, articles.CountArticleReferences(new[] { motor, valve }, ref used));
                Assert.Equal(new Dictionary<string, int> { ["M-1"] = 2 }, used);
                Assert.Same(valve, articles.GetArticle(uow, "V-1", standard));
                Assert.Null(articles.GetArticle(uow, "X-9", standard));
                // A blank number gets a message back; a number not yet taken gets null.
                Assert.NotNull(articles.ValidateArticleNumber(" "));
                Assert.Null(articles.ValidateArticleNumber("X-9"));
                // Description1 maps to its display name Text, and Text maps back to Description1.
                // Type_number has no setting and comes back unchanged. Colour comes back as an
                // empty string.
                Assert.Equal(("Text", "Description1", "Type_number", ""), (articles.GetArticleFieldDisplayName("Description1"),
                    articles.GetArticleFieldDisplayName("Text"), articles.GetArticleFieldDisplayName("Type_number"), articles.GetArticleFieldDisplayName("Colour")));
            }
            finally
            {
                ApplicationContext.Instance.CompanyStandard = null;
            }
        }
    }
}
