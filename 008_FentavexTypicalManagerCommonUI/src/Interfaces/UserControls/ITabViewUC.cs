namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using DevExpress.XtraTab;
  using Events;

  /// <summary>
  /// Tab view where every page holds its own user control.
  /// </summary>
  public interface ITabViewUC : ITabViewUCBase, IBaseUC, IDisposable, ISynchronizeInvoke
  {
    #region Events

    /// <summary>
    /// Raised when the selected page changes.
    /// </summary>
    event SelectedPageChangedEventHandler OnSelectedPageChanged;

    #endregion Events

    #region Properties

    /// <summary>
    /// This is the selected page
    /// </summary>
    XtraTabPage SelectedPage { get; }

    /// <summary>
    /// List of TabPages of the ViewStrip.
    /// </summary>
    IList<ITabPage> TabPages { get; }

    /// <summary>
    /// The top text of the Tabbed window
    /// </summary>
    string TopText { get; set; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// When somebody calls deactivation of the view, try to save any records in the modified state
    /// </summary>
    /// <returns>Returns boolean indicating success.</returns>
    bool SaveModifications();

    /// <summary>
    /// Selects the page index of the ViewStrip.
    /// </summary>
    int SelectedPageIndex { get; set; }
    #endregion Methods
  }
}
