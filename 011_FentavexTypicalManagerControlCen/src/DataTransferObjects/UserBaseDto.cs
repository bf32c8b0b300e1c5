/*
 * Shared base for user DTOs, holding one validation message string.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  public abstract class UserBaseDto
  {
    protected UserBaseDto()
    {
    }

    public string AccessValidationMessage { get; set; }
  }
}
