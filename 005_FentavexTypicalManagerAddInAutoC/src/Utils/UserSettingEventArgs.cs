/*
 * Declares the Actions enum and the delegate signature used for user setting events.
 */
using System;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public enum Actions
    {
        ConnectToTypicalManager,
        Synchronize,
        SynchronizeVariable,
    }


    public delegate void UserSettingEventHandler(object sender, UserSettingEventArgs e);
}
