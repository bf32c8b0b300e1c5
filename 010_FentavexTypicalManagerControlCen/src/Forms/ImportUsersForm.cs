/*
 * Shows a grid of users to be imported into one database, lets the operator pick a profile for
 * each user, and blocks confirmation while any username already exists there. The constructor
 * matches each user's profile against the target database's profiles and binds the list to the
 * grid. Grid events share the fError list of conflicting row handles: cell styling adds to it, and
 * editor validation adds to it or removes from it. On OK the form checks that list and that every
 * row has a profile, then raises OnImportUsers with the same user list and database for a
 * subscriber to handle.
 */
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public class ImportUsersForm : BaseOKCancelForm
    {
        private readonly List<IUserProfile> fProfiles;

        private readonly IDatabaseInformation fDatabase;

        private readonly GridController fGridController = new GridController();

        /// <summary>
        /// Holds the row handles whose username matched an existing user. While it is not empty,
        /// ButtonOKClick refuses to continue.
        /// </summary>
        private readonly List<int> fError = new List<int>();

        private IContainer components;

        private GridView gridView1;

        private GridControl gridControl1;

        private GridColumn Username;

        private GridColumn DisplayName;

        private GridColumn Profile;

        private GridColumn UserSettings;

        public ImportUsersForm(IDatabaseInformation database, List<UserExportDto> users)
        {
            InitializeComponent();
            fDatabase = database;
            fProfiles = UserProfileFactory.GetRolesOfDatabase(fDatabase.Name);
            users.ForEach(delegate (UserExportDto x)
            {
                // A profile name that is not found in the target database becomes null, so the row
                // shows no profile and OK stays blocked until one is picked. A name that is found
                // is replaced by the matched profile's own Name.
                x.Profile = ((UserProfileFactory.GetProfileByName(x.Profile, database.Name) != null) ? UserProfileFactory.GetProfileByName(x.Profile, database.Name).Name : null);
            });
            gridView1.CustomRowCellEdit += gridView1_CustomRowCellEditForEditing;
            gridView1.RowCellStyle += rowCellStyle;
            gridControl1.DataSource = users;
            ApplicationController.CloseProgressForm();
        }

        internal event ImportUsersEventHandler OnImportUsers;

        private void rowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Runs each time a Username cell is styled, so it queries UserService on every
            // repaint. A match paints the cell red and records the row handle, once per row.
            if (e.Column.Name == "Username" && UserService.GetUserData(((UserExportDto)((GridView)sender).GetRow(e.RowHandle)).UserName, fDatabase.Name) != null)
            {
                if (!fError.Contains(e.RowHandle))
                {
                    fError.Add(e.RowHandle);
                }
                e.Appearance.BackColor = Color.FromArgb(255, 0, 0);
            }
        }

        private void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.Name == "UserSettings")
            {
                // The column is unbound and read-only, so it shows only the count of settings, for
                // example 3 for a user with three settings.
                e.Value = ((UserExportDto)e.Row).UserSettings.Count;
            }
            else if (e.Column.Name == "Profile")
            {
                UserExportDto user = (UserExportDto)e.Row;
                // Profile is an unbound column, so an edit reaches the DTO only through the
                // IsSetData branch. A value that is not a string is stored as null.
                if (e.IsGetData)
                {
                    e.Value = user.Profile;
                }
                else if (e.IsSetData)
                {
                    user.Profile = e.Value as string;
                }
            }
        }

        private void gridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.Name == "Profile")
            {
                // Builds a lookup editor over the database's profiles each time a Profile cell
                // asks for an editor. Name is both the value and the display member, so the stored
                // value is the profile's name string.
                GridField profileGridField = GetProfileGridField(fProfiles);
                RepositoryItemLookUpEdit repositoryItemLookUpEdit = fGridController.GetRepositoryItemFromGridFieldDisplayFieldType(profileGridField) as RepositoryItemLookUpEdit;
                repositoryItemLookUpEdit.Name = "Name";
                e.RepositoryItem = repositoryItemLookUpEdit;
            }
        }

        private static GridField GetProfileGridField(object dataSource)
        {
            GridField field = new GridField(typeof(string), "ProfileName", "ProfileName", false, ColumnSortOrder.None, GridFieldDisplayFieldType.LookupEdit);
            field.Lookup = new GridFieldLookupData(dataSource, "Name", "Name", new List<string>
            {
                "Name"
            }, true, true);
            return field;
        }

        protected override void ButtonOKClick()
        {
            if (fError.Count != 0)
            {
                MessageBox.Show(Localizer.GetString("UserAlreadyExists"), Localizer.GetString("RibbonimportUser"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                // "profile" is the Profile column's FieldName. Empty display text means no profile
                // has been chosen for that row.
                if (string.IsNullOrEmpty(gridView1.GetRowCellDisplayText(i, "profile")))
                {
                    MessageBox.Show(Localizer.GetString("NoRolesSelected"), Localizer.GetString("RibbonimportUser"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            // Users is the grid's bound list itself, so it carries the profiles chosen in the
            // grid.
            ImportUsersEventArgs eventArgs = new ImportUsersEventArgs
            {
                Users = (gridView1.DataSource as List<UserExportDto>),
                Database = fDatabase
            };
            this.OnImportUsers?.Invoke(this, eventArgs);
        }

        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView != null && gridView.FocusedColumn.Name == "Username")
            {
                // A username that already exists rejects the edit and marks the row. Otherwise the
                // row is removed from fError, which is the only place a handle is ever cleared.
                if (UserService.GetUserData(e.Value as string, fDatabase.Name) != null)
                {
                    if (!fError.Contains(gridView.FocusedRowHandle))
                    {
                        fError.Add(gridView.FocusedRowHandle);
                    }
                    e.Valid = false;
                    e.ErrorText = Localizer.GetString("UserAlreadyExists");
                }
                else
                {
                    fError.Remove(gridView.FocusedRowHandle);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The event handlers compare against each column's Name, while FieldName is what binds the
        /// column to data or to the unbound handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Username = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Profile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UserSettings = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            ((System.ComponentModel.ISupportInitialize)this.panelControlContent).BeginInit();
            this.panelControlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.panelControlButtons).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridControl1).BeginInit();
            base.SuspendLayout();
            this.panelControlContent.Controls.Add(this.gridControl1);
            this.panelControlContent.Size = new System.Drawing.Size(883, 476);
            this.panelControlButtons.Location = new System.Drawing.Point(0, 476);
            this.panelControlButtons.Size = new System.Drawing.Size(883, 41);
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
            {
                this.Username,
                this.DisplayName,
                this.Profile,
                this.UserSettings
            });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(gridView1_CustomUnboundColumnData);
            this.gridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(gridView1_ValidatingEditor);
            this.Username.Caption = "Username";
            this.Username.FieldName = "UserName";
            this.Username.Name = "Username";
            this.Username.Visible = true;
            this.Username.VisibleIndex = 0;
            this.DisplayName.Caption = "Display Name";
            this.DisplayName.FieldName = "Name";
            this.DisplayName.Name = "DisplayName";
            this.DisplayName.Visible = true;
            this.DisplayName.VisibleIndex = 1;
            this.Profile.Caption = "Profile";
            this.Profile.FieldName = "profile";
            this.Profile.Name = "Profile";
            this.Profile.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.Profile.Visible = true;
            this.Profile.VisibleIndex = 2;
            this.UserSettings.Caption = "Number of User settings";
            this.UserSettings.FieldName = "UserSettings";
            this.UserSettings.Name = "UserSettings";
            this.UserSettings.OptionsColumn.ReadOnly = true;
            this.UserSettings.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.UserSettings.Visible = true;
            this.UserSettings.VisibleIndex = 3;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(2, 2);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(879, 472);
            this.gridControl1.TabIndex = 80001;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
            {
                this.gridView1
            });
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            base.ClientSize = new System.Drawing.Size(883, 597);
            base.Name = "ImportUsersForm";
            this.Text = "Import Users";
            ((System.ComponentModel.ISupportInitialize)this.panelControlContent).EndInit();
            this.panelControlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.panelControlButtons).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridControl1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
