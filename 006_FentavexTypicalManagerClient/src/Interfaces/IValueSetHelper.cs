/*
 * Value set helper contract: handles an attribute value change, unlinks, activates or deactivates
 * a module's value set, and checks whether an attribute's value comes from one.
 */
#region

using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

#endregion

namespace Fentavex.TypicalManager.Client.Interfaces
{
  public interface IValueSetHelper
  {
    bool OnValueSetAttributeValueChanged( IAttributeBase attribute );
    bool UnlinkValueSetFromModule( IModuleBase moduleBase );
    bool HasValueFromValueSet( IAttributeBase instanceAttribute );

    void ActivateValueSet(IModuleBase module);

    void DeactivateValueSet(IModuleBase module);
  }
}
