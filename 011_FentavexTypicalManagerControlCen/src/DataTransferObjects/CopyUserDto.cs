/*
 * Carries the inputs for copying a user: the existing user, a form, new login name and password,
 * target database, display name and profile, plus the inherited validation message.
 */
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects
{
  public class CopyUserDto : UserBaseDto
  {
    public IUser User { get; set; }

    public Form Form { get; set; }

    public string UserName { get; set; }

    public string Password { get; set; }

    public IDatabaseInformation Database { get; set; }

    public string DisplayName { get; set; }

    public IUserProfile UserProfile { get; set; }
  }
}
