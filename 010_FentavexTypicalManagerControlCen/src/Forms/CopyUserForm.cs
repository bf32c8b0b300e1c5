/*
 * Copies one user to several databases, with a profile chosen per database in a grid. The
 * constructor shows the user's name read-only, and changes to it tick the disabled Windows-auth
 * check box. On Load, each database name becomes a grid row, and then the caller's
 * OnSetDefaultProfile handler fills in default profiles. Cell editors come from a helper that
 * shares the fCachedProfiles dictionary. OK gathers every grid row and raises CopyUsers. The form
 * never sets DialogResult itself, so the subscriber decides what happens next.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public partial class CopyUserForm : BaseOKCancelForm
    {
        /// <summary>
        /// Cache of cell editors keyed by int, filled through ProfileRepositoryHelper.GetEdit. It
        /// must exist before the grid asks for its first editor.
        /// </summary>
        private Dictionary<int, RepositoryItem> fCachedProfiles;
        private readonly GridController fGridController = new GridController();
        private readonly List<string> fDatabases;
        private readonly DatabaseUser fUser;

        public CopyUserForm(DatabaseUser user, List<string> databases)
        {
            InitializeComponent();

            // Runs before any handler is wired, so the dictionary is never null when the grid
            // first needs an editor.
            ClearCache();
            fUserNameTextBox.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            fUserNameTextBox.ReadOnly = true;
            fUserNameTextBox.EditValueChanged += OnUserNameChanged;
            CheckBoxWindowsAuth.Enabled = false;

            fDatabases = databases;
            fUser = user;
            // The name is set last, after EditValueChanged is wired, so OnUserNameChanged can set
            // the check box from the initial name.
            UserName = user.UserName;
        }

        public delegate void SetDefaultProfileHandler(GridView gridView);
        public event SetDefaultProfileHandler OnSetDefaultProfile;
        internal event CopyUsersEventHandler CopyUsers;

        internal string UserName
        {
            get => fUserNameTextBox.Text;
            set => fUserNameTextBox.Text = value;
        }

        private void OnUserNameChanged(object sender, EventArgs e)
        {
            CheckBoxWindowsAuth.Checked = UserService.IsValidWindowsUsername(UserName);
        }

        private void ClearCache()
        {
            // The first call creates the dictionary and later calls empty it, so the same instance
            // stays shared with the helper.
            if (fCachedProfiles == null)
            {
                fCachedProfiles = new Dictionary<int, RepositoryItem>();
            }
            else
            {
                fCachedProfiles.Clear();
            }
        }

        protected override void ButtonOKClick()
        {
            // Takes every row, not only checked ones. A row that is not a DatabaseProfileDto is
            // added as null because of the as cast.
            var list = new List<DatabaseProfileDto>();
            for (int i = 0; i < gridView1.RowCount; ++i)
            {
                list.Add(gridView1.GetRow(i) as DatabaseProfileDto);
            }
            var args = new CopyUsersEventArgs
            {
                User = fUser,
                Form = this,
                Databases = list
            };
            CopyUsers?.Invoke(this, args);
        }

        private void CopyUserForm_Load(object sender, EventArgs e)
        {
            var dtos = new List<DatabaseProfileDto>();
            // One row per database name in the order given. For example, ["A", "B"] gives two
            // rows, and only DatabaseName is set on each.
            foreach (var dbName in fDatabases)
            {
                dtos.Add(new DatabaseProfileDto { DatabaseName = dbName });
            }
            ProfileRepositoryHelper.Configure(fGridController, gridView1, dtos);
            // Runs after Configure, so the handler receives a grid that already holds the rows.
            SetDefaultProfileValue();
        }

        private void SetDefaultProfileValue()
        {
            OnSetDefaultProfile?.Invoke(gridView1);
        }

        private void gridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            ProfileRepositoryHelper.GetEdit(fCachedProfiles, fGridController, sender as GridView, e);
        }
    }
}
