/*
 * Declares one operation that registers an attribute passed as sender.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Services
{
  public interface IAttributeRegistrar
  {
    void RegisterAttribute(IAttributeBase sender);
  }
}
