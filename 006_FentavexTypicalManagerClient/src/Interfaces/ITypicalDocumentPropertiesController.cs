#region

using System;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
   /// <summary>
  /// Interface to get TypicalDocument properties data. Data is loaded from DataLayer, submitted to FormPresenter  
  /// </summary>
  public interface ITypicalDocumentPropertiesController : ITypicalPropertiesController<ISelectionTypicalDocument>
  {      
      /// <summary>
      /// Grid events raised for the document properties view: cell value type, display text, editor
      /// shown and lookup value changes.
      /// </summary>
      event GetXpoCellValueType OnGetCellValueType;
      event CustomDisplayTextEventHandler OnCustomDisplayTextEvent;
      event EventHandler OnMainShownEditor;
      event LookupValueXpoChanging OnLookupValueChanging;
  }
}
