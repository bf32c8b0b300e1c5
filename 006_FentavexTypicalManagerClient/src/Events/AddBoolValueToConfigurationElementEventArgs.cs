/*
 * Carries a boolean value and the configuration view elements it applies to. The constructor
 * copies the elements into a list, so later changes to the source don't reach the args, and a null
 * sequence throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;

namespace Fentavex.TypicalManager.Client.Events
{
    public class AddBoolValueToConfigurationElementEventArgs : EventArgs
    {
        public AddBoolValueToConfigurationElementEventArgs(IEnumerable<IProductConfigurationViewElement> elements, bool value)
        {
            ViewElements = elements.ToList();
            Value = value;
        }

        public IReadOnlyCollection<IProductConfigurationViewElement> ViewElements { get; }
        public bool Value { get; }
    }
}
