using System;
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Form for choosing an article. The outcome is reported through events instead of a return
    /// value.
    /// </summary>
    public interface ISelectArticleForm : IFormBase
    {
        /// <summary>
        ///     Called when article has been selected.
        /// </summary>
        event SelectArticleEventHandler OnArticleSelected;

        /// <summary>
        ///     Called when user clicks cancel.
        /// </summary>
        event EventHandler OnCancelClick;
    }
}
