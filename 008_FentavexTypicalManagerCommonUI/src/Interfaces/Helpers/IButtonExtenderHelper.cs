using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Extenders;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Helpers
{
	/// <summary>
	/// Defines an interface to faciliate addition of
	/// custom buttons on user controls.
	/// Works with buttons that allow displaying text info on the button
	/// (Not Back or Next for example)
	/// </summary>
    public interface IButtonExtenderHelper
    {
		/// <summary>
		/// Adds a command button with the given text at the given index. The execute, canExecute
		/// and isVisible callbacks all receive the parameter returned by queryCommandParameter.
		/// </summary>
		void AddCommandButton<T>(
			IButtonExtender extendedUC,
            string buttonText,
			Action<T> execute,
			Predicate<T> canExecute,
			Predicate<T> isVisible,
			Func<T> queryCommandParameter,
            int index) where T : class;

        /// <summary>
        /// Adds a drop-down button whose top item heads the given list of drop-down items.
        /// </summary>
        void AddDropDownButton(IButtonExtender extendedUC, IFentavexDropDownButtonItem topItem,
             IFentavexDropDownButtonItem[] dropDownButtonItems);


        /// <summary>
        /// As the overload above, but sets the initial enabled state and returns the created button
        /// so callers can change it later.
        /// </summary>
        IFentavexDropDownButton AddDropDownButton(IButtonExtender extendedUC, IFentavexDropDownButtonItem topItem,
             IFentavexDropDownButtonItem[] dropDownButtonItems, bool isEnabled);
    }
}
