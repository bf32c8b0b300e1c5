/*
 * Adds a name, a tag and an enabled flag to ISynchronizeInvoke, so callers can also marshal calls
 * onto the control's thread.
 */
using System.ComponentModel;
using Fentavex.TypicalManager.Common.UI.Interfaces.Components;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    public interface IBaseUC : ISynchronizeInvoke
    {
        string Name { get; set; }
        object Tag { get; set; }
        bool Enabled { get; set; }
    }
}
