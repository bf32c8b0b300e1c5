/*
 * Declares checks of whether drag-and-drop event data is accepted as an article, optionally
 * against a given attribute or context session. It also declares setters that apply a dragged
 * string to an attribute, with or without a session, each returning a success flag.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface IDragDropArticleHelper
    {
        bool AcceptsArticle(AcceptObjectsEventArgs e);

        bool AcceptsArticle(AcceptObjectsEventArgs e, IContextSession session);

        bool AcceptsArticle(IAttributeBase attribute, AcceptObjectsEventArgs e);

        bool SetArticle(IAttributeBase attribute, string draggedString);

        bool SetArticle(IAttributeBase attribute, string draggedString, IContextSession session);
    }
}
