/*
 * Adds no members, so it carries exactly the same user-creation fields as NewUserDto.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  public class NewSysUserDto : NewUserDto
  {
  }
}
