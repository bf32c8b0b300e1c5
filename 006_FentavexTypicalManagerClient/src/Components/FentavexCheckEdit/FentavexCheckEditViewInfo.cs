/*
 * Reads the context image and its alignment from the editor's repository item so the painter can
 * draw them. GetContextImage yields null when the item is not a RepositoryItemFentavexCheckEdit,
 * and the painter then draws no image.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;

namespace Fentavex.TypicalManager.Client.Components.FentavexCheckEdit
{
    /// <summary>
    /// Gives the painter the context image settings of a RepositoryItemFentavexCheckEdit.
    /// </summary>
    public class FentavexCheckEditViewInfo : CheckEditViewInfo
    {
        public FentavexCheckEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public virtual Image GetContextImage()
        {
            return (Item as RepositoryItemFentavexCheckEdit)?.ContextImage;
        }

        public virtual ContextImageAlignment GetContextImageAlignment()
        {
            // Unlike GetContextImage, this has no null check on the cast result, so callers reach
            // it only after an image was found.
            return (Item as RepositoryItemFentavexCheckEdit).ContextImageAlignment;
        }
    }
}
