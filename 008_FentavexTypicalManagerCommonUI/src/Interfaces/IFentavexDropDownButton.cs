using DevExpress.Utils.Menu;
using System;
using System.Drawing;


namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Interface to implement a FentavexDropDownButton
    /// </summary>
    public interface IFentavexDropDownButton
    {
        #region Delegates and events
        /// <summary>
        /// Handler invoked when the button is clicked. It is exposed as a settable property so the
        /// handler can be replaced.
        /// </summary>
        EventHandler FentavexOnClick { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Caption shown on the button.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// When true, the button sizes its width itself inside a layout control.
        /// </summary>
        bool AutoWidthInLayoutControl { get; set; }

        /// <summary>
        /// Smallest size the button may take.
        /// </summary>
        Size MinimumSize { get; set; }

        /// <summary>
        /// Control that is shown when the drop-down opens.
        /// </summary>
        IDXDropDownControl DropDownControl { get; set; }
        #endregion


        #region Methods
        /// <summary>
        /// Sets the button's Visibility
        /// </summary>
        /// <param name="isVisible"></param>
        void SetVisibility(bool isVisible);

        /// <summary>
        /// Sets button's Enable property
        /// </summary>
        /// <param name="isEnabled"></param>
        void SetEnabled(bool isEnabled);
        #endregion
    }
}
