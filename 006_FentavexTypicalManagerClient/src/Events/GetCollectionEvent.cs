/*
 * Callback with no parameters that returns a collection of floats.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Events
{
    public delegate ICollection<float> GetCollection();
}
