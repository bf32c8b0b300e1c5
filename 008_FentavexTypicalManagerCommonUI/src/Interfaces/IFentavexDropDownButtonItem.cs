using System;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Interface to create a FentavexDropDownButtonItem
    /// </summary>
    public interface IFentavexDropDownButtonItem
    {
        #region Properties
        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        IFentavexDropDownButton Parent { get; set; }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Position of the item among the drop-down items.
        /// </summary>
        int Index { get; set; }
        /// <summary>
        /// Gets the on click event.
        /// </summary>
        EventHandler OnClickEvent { get; }
        #endregion
    }
}
