using System;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Controls the calculated project view. AskCalculate and TryCalculate may prompt the user
    /// through the given dialog controller. TryCalculate returns false when the user cancels, so
    /// callers must handle a missing view. RetrievedFingerPrint may identify the view it returned.
    /// </summary>
    public interface IProjectViewController
    {
        /// <summary>
        /// Initiating the calculation process
        /// </summary>
        EventHandler OnCalculation { get; set; }

        /// <summary>
        /// A fingerprint that may identify a particular project view that will be returned from TryCalculate()
        /// </summary>
        Guid RetrievedFingerPrint { get; }

        /// <summary>
        /// Ask user to calculate missing project view (when necessary)
        /// </summary>
        void AskCalculate( IFormDialogController dialog );

        /// <summary>
        /// Try to calculate if not already available
        /// </summary>
        /// <returns>true if already available or renewed; false if user cancelled</returns>
        bool TryCalculate( IFormDialogController dialog );

        /// <summary>
        /// Checks if there is an valid project view
        /// </summary>
        /// <param name="options">selects which item should be used data availability</param>
        HasValidProjectViewResult HasValidProjectView( ProjectViewDialogFormOptions options );

        /// <summary>
        /// checks if a valid data is available
        /// </summary>
        bool IsDataAvailable();
    }
}
