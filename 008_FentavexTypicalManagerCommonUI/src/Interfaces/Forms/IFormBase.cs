using System;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Null definition for the interface for a base form
    /// </summary>
    public interface IFormBase : IDisposable
    {
        #region Events

        /// <summary>
        /// Mirrors the Windows Forms Closing event. Setting Cancel keeps the form open.
        /// </summary>
        event System.ComponentModel.CancelEventHandler Closing;

        /// <summary>
        /// Mirrors the Windows Forms Closed event.
        /// </summary>
        event System.EventHandler Closed;

        /// <summary>
        /// Raised the first time the form is displayed.
        /// </summary>
        event System.EventHandler Shown;
        
        /// <summary>
        /// Raised before the form closes, with a close reason and the option to cancel.
        /// </summary>
        event FormClosingEventHandler FormClosing;
        
        /// <summary>
        /// Raised after the form has closed.
        /// </summary>
        event FormClosedEventHandler FormClosed;

		/// <summary>
		/// Raised before the form is shown for the first time.
		/// </summary>
		event System.EventHandler Load;

        #endregion Events

        #region Methods

        /// <summary>
        /// Form height in pixels.
        /// </summary>
        int Height { get; }
        /// <summary>
        /// Form width in pixels.
        /// </summary>
        int Width { get; }
        /// <summary>
        /// Form caption.
        /// </summary>
        string Text { get; set; }
        /// <summary>
        /// Shows the form modelessly.
        /// </summary>
        void Show();
        /// <summary>
        /// Closes the form.
        /// </summary>
        void Close();
		/// <summary>
		/// True while the form is shown.
		/// </summary>
		bool Visible { get; }

        /// <summary>
        /// Gets the result of the form modal.
        /// </summary>
        /// <value>The result of the form modal.</value>
        DialogResult DialogResult { get; }

        /// <summary>
        /// Shows the form modally and returns the result once it closes.
        /// </summary>
        DialogResult ShowDialog();

        #endregion Methods
    }
}
