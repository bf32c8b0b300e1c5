/*
 * Carries the inputs for creating a user: login name, password, target database, display name,
 * profile and group name, plus the validation message inherited from UserBaseDto.
 */
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  public class NewUserDto : UserBaseDto
  {
    public string UserName { get; set; }

    public string Password { get; set; }

    public IDatabaseInformation Database { get; set; }

    public string DisplayName { get; set; }

    public IUserProfile UserProfile { get; set; }

    public string Group { get; set; }
  }
}
