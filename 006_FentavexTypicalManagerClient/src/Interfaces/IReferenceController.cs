using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Finds references of a referable element and drives the all-references dialog. One
    /// DoOnFindReferences overload takes the element and the Go To Reference state directly. The
    /// other has an event handler shape and takes FindAllReferencesEventArgs.
    /// </summary>
    public interface IReferenceController
    {
        /// <summary>
        /// Find all references of the specified element
        /// </summary>
        /// <param name="referable">The element to find all references</param>
        /// <param name="isGoToReferenceEnabled">Set the state of the Go To Reference button</param>
        void DoOnFindReferences(IReferable referable, bool isGoToReferenceEnabled);

        /// <summary>
        /// Find all reference of the specified element
        /// </summary>
        /// <param name="eventArgs">The element to find all references</param>
        void DoOnFindReferences( object sender, FindAllReferencesEventArgs eventArgs );

        /// <summary>
        /// Refreshes the form
        /// </summary>
        /// <param name="referable">The element to find all references</param>
        void RefreshAllReferencesDialog(IReferable referable);

        /// <summary>
        /// Set the state of the Go To Reference button
        /// </summary>
        /// <param name="isGoToReferenceEnabled">the state of the button</param>
        void SetGoToReferenceEnabledState(bool isGoToReferenceEnabled);

        /// <summary>
        /// Opens the screen of the found reference, switching the active project first when needed
        /// </summary>
        void GoToReference(Reference info, IReferable referable);
    }
}
