/*
 * Disposable controller contract for the value set attribute values view. It creates the view and
 * maps a grid column field name to an attribute of a value set attribute. Its refresh overloads
 * update a given view from no extra input, from a value set, from a value set with a read-only
 * flag, or from a module.
 */
#region

using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface IValueSetViewerController : IDisposable
  {
    IValueSetAttributeValuesUC GetValueSetAttributeValuesView();
    IAttributeBase GetAttributeFromColumn(IValueSetAttribute valueSetAttribute, string fieldName);

    void RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC);
    void RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC,
      IValueSet valueSet);
    void RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC,
      IValueSet valueSet, bool readOnly);
    void RefreshValueSetAttributeValuesView(IValueSetAttributeValuesUC valueSetAttributeValueUC,
      IModuleBase moduleBase);
  }
}
