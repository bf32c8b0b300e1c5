using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// The object whose attribute value changed.
  /// </summary>
  internal class AttributeValueChangedEventArgs : EventArgs
  {
    public AttributeValueChangedEventArgs(IFentavexBase changedObject)
    {
      ChangedObject = changedObject;
    }

    public IFentavexBase ChangedObject { get; }
  }
}
