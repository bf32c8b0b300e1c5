/*
 * Common contract for tab views that lets callers find a page, select it or change its visibility,
 * each using the page name as the key.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.ComponentModel;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

    public interface ITabViewUCBase : IBaseUC, IDisposable, ISynchronizeInvoke
    {
        #region Methods

        ITabPage GetTabPageByName(string name);

        void SelectTabPage(string name);

        void SetTabPageVisibility(string name, bool visible);

        #endregion Methods
    }
}
