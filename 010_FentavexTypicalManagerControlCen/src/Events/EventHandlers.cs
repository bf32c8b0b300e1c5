/*
 * Declares the delegate signatures for the client's user, user-settings, look-and-feel, import and
 * main-view events; each takes the sender plus a single payload object. Being internal, these
 * delegates can only be used inside this assembly.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;

namespace  Fentavex.TypicalManager.ControlCenter.Client.Events
{
    /// <summary>
    /// Unlike the other delegates, this one takes a CopyUserDto as its payload directly, not a type
    /// named as event arguments.
    /// </summary>
    internal delegate void CopyUserEventHandler(object sender, CopyUserDto e);
    internal delegate void CopyUserSettingsEventHandler(object sender, CopyUserSettingsEventArgs e);
    internal delegate void CopyUsersEventHandler(object sender, CopyUsersEventArgs e);
    internal delegate void CreateUserEventHandler(object sender, CreateUserEventArgs e);
    internal delegate void CreateUserMultipleDatabasesEventHandler(object sender, CreateUserMultipleDatabasesEventArgs e);
    internal delegate void EditLookAndFeelDatabasesEventHandler(object sender, EditLookAndFeelDatabasesEventArgs e);
    internal delegate void EditLookAndFeelHandler(object sender, EditLookAndFeelEventArgs e);
    internal delegate void EditUserEventHandler(object sender, EditUserEventArgs e);
    internal delegate void ImportUserEventHandler(object sender, ImportUserEventArgs e);
    internal delegate void ImportUsersEventHandler(object sender, ImportUsersEventArgs e);
    internal delegate void MainViewTypeChangedEventHandler(object sender, MainViewTypeChangedEventArgs e);
}
