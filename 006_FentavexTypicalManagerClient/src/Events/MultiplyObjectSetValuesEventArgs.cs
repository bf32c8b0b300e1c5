/*
 * Bundles a count, a start value as text, a step count and the original collection as an untyped
 * object. Handlers must cast the collection to its real type, and all members are internal.
 */
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    internal class MultiplyObjectSetValuesEventArgs : EventArgs
    {
        internal MultiplyObjectSetValuesEventArgs(int count, string startValue, int stepCount, object originalCollection)
        {
            Count = count;
            StartValue = startValue;
            StepCount = stepCount;
            OriginalCollection = originalCollection;
        }

        internal int Count { get; private set; }
        internal string StartValue { get; private set; }
        internal int StepCount { get; private set; }
        internal object OriginalCollection { get; private set; }
    }
}
