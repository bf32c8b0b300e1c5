/*
 * Reports a new main view type. The value is fixed in the internal constructor and is read-only
 * afterwards, since ViewType has only a getter.
 */
using System;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class MainViewTypeChangedEventArgs : EventArgs
    {
        internal MainViewTypeChangedEventArgs(MainViewType viewType)
        {
            ViewType = viewType;
        }

        internal MainViewType ViewType { get; }
    }
}
