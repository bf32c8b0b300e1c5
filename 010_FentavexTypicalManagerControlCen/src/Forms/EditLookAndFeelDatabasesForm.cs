using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    /// <summary>
    /// The look and feel of one user in every database the user is in; the skins offered are those of the oldest database.
    /// </summary>
    public class EditLookAndFeelDatabasesForm : EditLookAndFeelForm
    {
        internal event EditLookAndFeelDatabasesEventHandler EditLookAndFeel;

        public EditLookAndFeelDatabasesForm(UserDatabasesDto user) : base(new List<IUser> { user.User }, user.Databases.OrderBy(d => d.Version).FirstOrDefault())
        {
            OnEditLookAndFeel += (sender, e) => EditLookAndFeel?.Invoke(this, new EditLookAndFeelDatabasesEventArgs
            {
                Font = e.Font,
                FontSize = e.FontSize,
                Skin = e.Skin,
                User = user.User,
                Databases = user.Databases
            });
        }
    }
}
