using System;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    internal delegate void GetCurrentSkinTypeHandler(object sender, GetSkinTypeResultEventArgs e);
    internal delegate void GetCurrentLookAndFeelFontSizeHandler(object sender, GetLookAndFeelFontSizeResultEventArgs e);

    /// <summary>
    /// A handler puts the current value in; Value stays null without one.
    /// </summary>
    internal class GetSkinTypeResultEventArgs : EventArgs
    {
        public object Value { get; set; }
    }

    internal class GetLookAndFeelFontSizeResultEventArgs : EventArgs
    {
        public object Value { get; set; }
    }
}
