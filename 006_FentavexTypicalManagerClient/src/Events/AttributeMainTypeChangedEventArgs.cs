using System;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// Event args to handle the AttributeMainTypeChanged event
    /// </summary>
    public class AttributeMainTypeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="attributeMainType">attribute main type</param>
        internal AttributeMainTypeChangedEventArgs(AttributeMainType attributeMainType)
        {
            // The constructor is internal, so only this assembly creates these args; the value
            // cannot change afterwards.
            AttributeMainType = attributeMainType;
        }

        internal AttributeMainType AttributeMainType { get; }
    }
}
