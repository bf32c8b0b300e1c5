/*
 * Event data carrying a filter item's new checked state, fixed at construction.
 */
using System;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Common.UI.Components
{
    public class FilterItemCheckChangedEventArgs : EventArgs
    {
        public FilterItemCheckChangedEventArgs(bool isChecked)
        {
            Checked = isChecked;
        }

        public bool Checked { get; }
    }
}
