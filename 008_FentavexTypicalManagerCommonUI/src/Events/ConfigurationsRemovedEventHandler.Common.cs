using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
    /// <summary>
    /// Delegate for an event fired when one or more configurations has been removed from an embedded configuration link
    /// editor.
    /// </summary>
    public delegate void ConfigurationsRemovedEventHandler(object sender,ItemsEventArgs<IFentavexBase> e);
}
