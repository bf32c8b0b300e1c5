/*
 * Decides whether a dragged string names an existing article that may be put on an attribute, and
 * then assigns that article. Every explicit interface overload forwards to a private worker and
 * passes a null session when none is given. The workers then choose the session-aware or the
 * sessionless article-service call. Acceptance and assignment both require a user-editable
 * attribute and trim the dragged text, so " A100 " is looked up as "A100".
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal partial class DragDropArticleHelper : IDragDropArticleHelper
    {
        private static IDragDropArticleHelper fInstance;

        public DragDropArticleHelper(IArticleService articleService)
        {
            articleService.NotNull(nameof(IArticleService));

            fArticleService = articleService;
        }

        /// <summary>
        /// Resolved through the service locator on the first read and kept in the static field, so
        /// later reads return that same instance instead of resolving again.
        /// </summary>
        internal static IDragDropArticleHelper Instance
        {
            get
            {
                return fInstance ?? (fInstance = ServiceLocator.Resolve<IDragDropArticleHelper>());
            }
        }

        bool IDragDropArticleHelper.AcceptsArticle(AcceptObjectsEventArgs e)
        {
            // A target that is not an IAttributeBase becomes null here, which the worker treats as
            // not accepted.
            return AcceptsArticle(e.Target as IAttributeBase, e, null);
        }

        bool IDragDropArticleHelper.AcceptsArticle(AcceptObjectsEventArgs e, IContextSession session)
        {
            return AcceptsArticle(e.Target as IAttributeBase, e, session);
        }

        bool IDragDropArticleHelper.AcceptsArticle(IAttributeBase attribute, AcceptObjectsEventArgs e)
        {
            return AcceptsArticle(attribute, e, null);
        }

        private bool AcceptsArticle(IAttributeBase attribute, AcceptObjectsEventArgs e, IContextSession session)
        {
            // Checked first so that no lookup is tried while the article service reports itself
            // unavailable; no error message is set on this path.
            if (fArticleService.ServiceUnavailable)
            {
                return false;
            }

            // Non-editable attributes and empty drags are refused without setting an error
            // message.
            if (!CanSetArticle(attribute) || e.DraggedString.IsEmpty())
            {
                return false;
            }

            if (AcceptsArticleNumber(e.DraggedString.Trim(), session))
            {
                return true;
            }

            // Reached only when the lookup finds no article; the message shows the dragged text
            // untrimmed, and false is still returned.
            e.ErrorMessages = Language.GetString("Caption_Articles_NotFoundByArticleId", e.DraggedString);
            return false;
        }

        private bool CanSetArticle(IAttributeBase attribute)
        {
            if (attribute == null)
            {
                return false;
            }

            return attribute.IsUserEditable();
        }

        private bool AcceptsArticleNumber(string articleId, IContextSession session)
        {
            if (session != null)
            {
                return fArticleService.ArticleExists(articleId, session);
            }

            return fArticleService.ArticleExists(articleId);
        }

        bool IDragDropArticleHelper.SetArticle(IAttributeBase attribute, string draggedString)
        {
            return SetArticle(attribute, draggedString, null);
        }

        bool IDragDropArticleHelper.SetArticle(IAttributeBase attribute, string draggedString, IContextSession session)
        {
            return SetArticle(attribute, draggedString, session);
        }

        /// <summary>
        /// Unlike acceptance, assignment does not check ServiceUnavailable. It returns false when
        /// the attribute is not editable or no article matches the trimmed text, and returns true
        /// only after the attribute has been given the article.
        /// </summary>
        private bool SetArticle(IAttributeBase attribute, string draggedString, IContextSession session)
        {
            if (!CanSetArticle(attribute))
            {
                return false;
            }

            // The null-conditional keeps a null dragged string from throwing here; the null id is
            // passed on to the service unchanged.
            var article = GetArticleByString(draggedString?.Trim(), session);
            if (article == null)
            {
                return false;
            }

            attribute.SetArticle(article);
            return true;
        }

        private IArticle GetArticleByString(string articleId, IContextSession session)
        {
            if (session != null)
            {
                return fArticleService.GetArticleByID(articleId, session);
            }

            return fArticleService.GetArticleByID(articleId);
        }
    }
}
