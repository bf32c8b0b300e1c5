/*
 * Shows a value set popup for a given attribute.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface IValueSetValueController
  {
    void ShowValueSetPopUp(IAttributeBase attribute);
  }
}
