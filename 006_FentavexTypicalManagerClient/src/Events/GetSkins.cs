/*
 * Callback with no parameters that returns a sequence of ISkin items.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Appearance;

namespace Fentavex.TypicalManager.Client.Events
{
    public delegate IEnumerable<ISkin> GetSkins();
}
