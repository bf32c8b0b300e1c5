/*
 * Value-changed event arguments for bool that pass the new value to the base class.
 */
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Client.Events
{
    public class BooleanValueChangedEventArgs : ValueChangedEventArgs<bool>
    {
        public BooleanValueChangedEventArgs(bool newValue) 
            : base(newValue)
        {
        }
    }
}
