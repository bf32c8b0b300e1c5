/*
 * A DevExpress dialog lets the user choose a server and database, connect, then pick a company
 * standard and a project. All loading, connecting and selecting work is handed to the caller
 * through delegate-typed events. The constructor fills the combos and credentials from a
 * ConnectionInfoDto. Load then wires the change handlers. Connect passes the form itself to
 * OnSetConnection, which reads Server, Database and the credential properties. On success the
 * standards list is filled, and each standard selection pulls its projects through OnLoadProjects.
 * Select reports the chosen project, closes with OK and calls TmApiService.ConnectToProject. Each
 * combo ends with a refresh entry that reloads its list when chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.DataTransferObjects;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Service;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms;

public class ConnectToTypicalManagerProjectForm : BaseTMForm
{
    #region Nested types, Enums

    public delegate void Disconnect();

    public delegate List<string> LoadCompanyStandards();

    public delegate List<string> LoadProjects(string selectedCompanyStandard);

    public delegate List<string> RefreshDatabaseNames(string selectedServer);

    public delegate List<string> RefreshServerNames();

    public delegate void SelectProject(string project);

    public delegate IValidationResult SetConnection(ConnectToTypicalManagerProjectForm form);

    /// <summary>
    /// Drop-down button whose popup opens shifted left, so the popup's right edge lines up with the
    /// button's right edge instead of its left edge.
    /// </summary>
    private class OptionButton : DropDownButton
    {
        private DevExpress.XtraBars.PopupControlContainer fPopupContainerControl;

        public void InitOptionButton(DevExpress.XtraBars.PopupControlContainer popupContainerControl)
        {
            fPopupContainerControl = popupContainerControl;
        }

        protected override Point CalcMenuLocation()
        {
            var point = base.CalcMenuLocation();
            // With the designer sizes (popup 250 wide, button 71 wide) the popup moves 179 pixels
            // left. Without a popup set, the base location is kept.
            if (fPopupContainerControl != null) point.X -= fPopupContainerControl.Width - Width;
            return point;
        }
    }

    /// <summary>
    /// Drives the Connect button's text and whether the server and database combos are editable;
    /// switched only through ChangeConnectionView.
    /// </summary>
    private enum ConnectionState
    {
        Connected,
        Disconnected
    }

    /// <summary>
    /// Picks the status label text in GetStatusString.
    /// </summary>
    private enum Status
    {
        None,
        Connected,
        Error
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Sentinel entries that SetCombo always keeps as the last combo item; choosing one triggers a
    /// reload instead of a connection choice, matched case-insensitively.
    /// </summary>
    private const string RefreshServersTitle = "Refresh servers..";
    private const string RefreshDatabasesTitle = "Refresh databases..";

    private ConnectionState fConnectionState = ConnectionState.Disconnected;

    #endregion

    #region Public Events

    /// <summary>
    /// Each event is raised only when a handler is attached. With several handlers, C# returns only
    /// the last handler's result for the list-returning ones.
    /// </summary>
    public event RefreshServerNames OnRefreshServerNames;

    public event RefreshDatabaseNames OnRefreshDatabaseNames;

    /// <summary>
    /// A null result means success; any non-null result's Message is shown as an error and the form
    /// stays disconnected.
    /// </summary>
    public event SetConnection OnSetConnection;

    public event Disconnect OnDisconnect;

    public event SelectProject OnSelectProject;

    public event LoadCompanyStandards OnLoadCompanyStandards;

    public event LoadProjects OnLoadProjects;

    #endregion

    #region CONSTRUCTOR

    public ConnectToTypicalManagerProjectForm()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which creates the popup whose width the option button
        // uses.
        dropDown_Options.InitOptionButton(popupControl_Options);
    }

    public ConnectToTypicalManagerProjectForm(ConnectionInfoDto connectionInfo) : this()
    {
        // Lists are filled before EditValue is assigned. No EditValueChanged handler is attached
        // until Load, so these assignments neither clear the databases nor trigger a refresh.
        SetServerList(connectionInfo.lastServers);
        SetDatabaseList(connectionInfo.lastDatabases);
        comboBoxEdit_Servers.EditValue = connectionInfo.selectedServer;
        comboBoxEdit_Databases.EditValue = connectionInfo.selectedDatabase;

        WindowsUsername = connectionInfo.windowsUsername;
        WindowsAuthentication = connectionInfo.windowsAuthentication;
        // Radio index 0 is Windows and index 1 is SQL, matching the designer item order.
        radio_Authentication.SelectedIndex = !WindowsAuthentication ? 1 : 0;
        // An empty or null stored user name falls back to the Windows user name.
        Username = string.IsNullOrEmpty(connectionInfo.username) ? WindowsUsername : connectionInfo.username;
        Password = connectionInfo.password;
        SqlUsername = connectionInfo.sqlUsername;
        SqlPassword = connectionInfo.sqlPassword;
    }

    #endregion

    #region Public Properties

    public string Server
    {
        get
        {
            // Returns an empty string when nothing is selected; while a refresh is being chosen,
            // it returns the sentinel text.
            if (comboBoxEdit_Servers.EditValue == null) return string.Empty;
            return comboBoxEdit_Servers.EditValue.ToString();
        }
    }

    /// <summary>
    /// Snapshot of the item texts, including the trailing refresh entry.
    /// </summary>
    public List<string> Servers => GetComboBoxValues(comboBoxEdit_Servers.Properties.Items);

    public string Database
    {
        get
        {
            if (comboBoxEdit_Databases.EditValue == null) return string.Empty;
            return comboBoxEdit_Databases.EditValue.ToString();
        }
    }

    public List<string> Databases => GetComboBoxValues(comboBoxEdit_Databases.Properties.Items);

    public bool WindowsAuthentication { get; private set; }

    /// <summary>
    /// Shown in the user name box whenever Windows authentication is active; the SQL-mode values
    /// stay stored separately in the public properties.
    /// </summary>
    private string WindowsUsername { get; set; }

    public string Username { get; private set; }

    public string Password { get; private set; }

    public string SqlUsername { get; private set; }

    public string SqlPassword { get; private set; }

    #endregion

    #region Private Methods

    private List<string> GetComboBoxValues(ComboBoxItemCollection collection)
    {
        var list = new List<string>();
        foreach (var o in collection) list.Add(o.ToString());
        return list;
    }

    /// <summary>
    /// Window form load.
    /// </summary>
    private void ConnectToTypicalManagerProjectForm_Load(object sender, EventArgs e)
    {
        // Order matters: fields are locked and filled first, and handlers are attached last, so
        // the initial values set by the constructor fire no refresh or save logic.
        SetReadOnlyStatus(WindowsAuthentication);
        LoadData(WindowsAuthentication);
        SetEvents();
    }

    private void comboBoxEdit_Servers_EditValueChanged(object sender, EventArgs e)
    {
        // Without a refresh handler, this returns before the else branch, so changing the server
        // then also leaves the database list untouched.
        if (OnRefreshServerNames == null) return;
        if (string.Equals(Server, RefreshServersTitle, StringComparison.CurrentCultureIgnoreCase))
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Detached because rebuilding the items and setting SelectedIndex raise
                // EditValueChanged again, which would re-enter this method.
                comboBoxEdit_Servers.EditValueChanged -= comboBoxEdit_Servers_EditValueChanged;
                var list = OnRefreshServerNames();
                SetServerList(list);
                comboBoxEdit_Servers.SelectedIndex = 0;

                // If the handler returned nothing, the only item is the sentinel itself, so index
                // 0 selects it again. Clearing EditValue stops that and leaves Server as an empty
                // string.
                if (string.Equals(comboBoxEdit_Servers.EditValue.ToString(), RefreshServersTitle,
                        StringComparison.CurrentCultureIgnoreCase)) comboBoxEdit_Servers.EditValue = null;
            }
            finally
            {
                comboBoxEdit_Servers.EditValueChanged += comboBoxEdit_Servers_EditValueChanged;
                Cursor.Current = Cursors.Default;
            }
        }
        else
        {
            // Choosing a real server drops the previous server's databases, leaving only the
            // refresh entry so they are fetched for the new server.
            SetDatabaseList(new List<string>());
        }
    }

    private void comboBoxEdit_Databases_EditValueChanged(object sender, EventArgs e)
    {
        // Reacts only to the refresh entry; picking a real database needs no work here.
        if (OnRefreshDatabaseNames == null ||
            !string.Equals(Database, RefreshDatabasesTitle, StringComparison.CurrentCultureIgnoreCase)) return;
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            comboBoxEdit_Databases.EditValueChanged -= comboBoxEdit_Databases_EditValueChanged;
            // Databases are requested for the currently selected server, which may be an empty
            // string.
            var list = OnRefreshDatabaseNames(Server);
            SetDatabaseList(list);
            comboBoxEdit_Databases.SelectedIndex = 0;

            if (string.Equals(comboBoxEdit_Databases.EditValue.ToString(), RefreshDatabasesTitle,
                    StringComparison.CurrentCultureIgnoreCase)) comboBoxEdit_Databases.EditValue = null;
        }
        finally
        {
            comboBoxEdit_Databases.EditValueChanged += comboBoxEdit_Databases_EditValueChanged;
            Cursor.Current = Cursors.Default;
        }
    }

    private void simpleButton_Connect_Click(object sender, EventArgs e)
    {
        // While connected, the same button acts as Disconnect: it notifies the caller and resets
        // the view and lists.
        if (fConnectionState == ConnectionState.Connected)
        {
            OnDisconnect?.Invoke();
            ChangeConnectionView(ConnectionState.Disconnected);
            return;
        }

        if (OnSetConnection == null) return;

        try
        {
            // Copies typed SQL-mode credentials into the properties before the handler reads them
            // through the form; under Windows authentication the properties keep their previous
            // values.
            SetData(WindowsAuthentication);
            var result = OnSetConnection(this);
            if (result != null)
            {
                using (var form = new MessagesForm(result.Message, MessagesForm.ErrorType.Error,
                           MessagesForm.MessageType.OK))
                {
                    form.ShowDialog();
                    // Returning here skips the status update and the view change, so the form
                    // remains in the disconnected state.
                    return;
                }
            }

            // For example, server SRV and database DB give "Connection status: Connected to SRV -
            // DB".
            simpleLabelItem1_ConnectionForm.Text = GetStatusString(Status.Connected);
            SetCompanyStandards();
            ChangeConnectionView(ConnectionState.Connected);
        }
        finally
        {
            // Restores the default cursor even when the handler throws.
            Cursor.Current = Cursors.Default;
        }
    }

    private void imageListBox_CompanyStandard_SelectedIndexChanged(object sender, EventArgs e)
    {
        imageListBox_Project.Items.Clear();
        // A missing selection yields null, which SetProjects treats as nothing to load.
        SetProjects(imageListBox_CompanyStandard.SelectedValue as string);
    }

    private void simpleButton_Select_Click(object sender, EventArgs e)
    {
        // Both a project and a company standard must be selected; otherwise an error dialog is
        // shown and the form stays open.
        if (imageListBox_Project.SelectedValue == null || imageListBox_CompanyStandard.SelectedValue == null)
        {
            using (var form = new MessagesForm("No project selected", MessagesForm.ErrorType.Error,
                       MessagesForm.MessageType.OK))
            {
                form.ShowDialog();
            }
        }
        else
        {
            // With no subscriber, the dialog neither closes nor changes its DialogResult.
            if (OnSelectProject != null)
            {
                OnSelectProject(imageListBox_Project.SelectedValue as string);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        // Runs after Close, and only when the dialog result is OK.
        if (DialogResult == DialogResult.OK) TmApiService.ConnectToProject();
    }

    private void radio_Authentication_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Saves the fields under the old mode before the flag flips. Switching SQL to Windows
        // stores the typed SQL values, then shows the Windows user name with blank, read-only
        // fields. Switching back refills the stored values.
        SetData(WindowsAuthentication);
        WindowsAuthentication = radio_Authentication.SelectedIndex == 0;
        SetReadOnlyStatus(WindowsAuthentication);
        LoadData(WindowsAuthentication);
    }

    /// <summary>
    /// Sets events.
    /// </summary>
    private void SetEvents()
    {
        // Called once from Load; a second call would attach every handler twice.
        comboBoxEdit_Servers.EditValueChanged += comboBoxEdit_Servers_EditValueChanged;
        comboBoxEdit_Databases.EditValueChanged += comboBoxEdit_Databases_EditValueChanged;
        imageListBox_CompanyStandard.SelectedIndexChanged += imageListBox_CompanyStandard_SelectedIndexChanged;
        radio_Authentication.SelectedIndexChanged += radio_Authentication_SelectedIndexChanged;
    }

    private void SetServerList(List<string> servers)
    {
        SetCombo(comboBoxEdit_Servers, servers, RefreshServersTitle);
    }

    private void SetDatabaseList(List<string> databases)
    {
        SetCombo(comboBoxEdit_Databases, databases, RefreshDatabasesTitle);
    }

    private void SetCombo(ComboBoxEdit comboBox, List<string> names, string refreshTitle)
    {
        // Any copy of the sentinel is removed by exact-case match, the rest is sorted, and the
        // sentinel is appended. For example, ["b", "Refresh servers..", "a"] becomes ["a", "b",
        // "Refresh servers.."]. names must not be null.
        var list = names.Where(d => d != refreshTitle).OrderBy(n => n).ToList();
        list.Add(refreshTitle);

        comboBox.Properties.Items.Clear();
        comboBox.Properties.Items.AddRange(list);
    }

    private string GetStatusString(Status status)
    {
        switch (status)
        {
            case Status.Connected:
                return "Connection status: Connected to " + Server + " - " + Database;
            case Status.Error:
                return "Connection status: Error";
            default:
                return "Connection status: ";
        }
    }

    private void ChangeConnectionView(ConnectionState state)
    {
        // Connected locks the server and database combos. Disconnected unlocks them, resets the
        // status label and empties both lists.
        fConnectionState = state;
        if (state == ConnectionState.Connected)
        {
            comboBoxEdit_Servers.ReadOnly = true;
            comboBoxEdit_Databases.ReadOnly = true;
            simpleButton_Connect.Text = "Disconnect";
        }
        else if (state == ConnectionState.Disconnected)
        {
            comboBoxEdit_Servers.ReadOnly = false;
            comboBoxEdit_Databases.ReadOnly = false;
            simpleButton_Connect.Text = "Connect";
            simpleLabelItem1_ConnectionForm.Text = GetStatusString(Status.None);

            imageListBox_CompanyStandard.Items.Clear();
            imageListBox_Project.Items.Clear();
        }
    }

    /// <summary>
    /// Credential boxes are read-only under Windows authentication and editable under SQL
    /// authentication.
    /// </summary>
    private void SetReadOnlyStatus(bool readOnly)
    {
        edit_Username.ReadOnly = readOnly;
        edit_Password.ReadOnly = readOnly;
        edit_SqlUsername.ReadOnly = readOnly;
        edit_SqlPassword.ReadOnly = readOnly;
    }

    private void SetData(bool windowsAuthentication)
    {
        if (!windowsAuthentication)
        {
            Username = edit_Username.Text;
            Password = edit_Password.Text;
            SqlUsername = edit_SqlUsername.Text;
            SqlPassword = edit_SqlPassword.Text;
        }
    }

    private void LoadData(bool windowsAuthentication)
    {
        if (windowsAuthentication)
        {
            edit_Username.Text = WindowsUsername;
            edit_Password.Text = string.Empty;
            edit_SqlUsername.Text = string.Empty;
            edit_SqlPassword.Text = string.Empty;
        }
        else
        {
            edit_Username.Text = Username;
            edit_Password.Text = Password;
            edit_SqlUsername.Text = SqlUsername;
            edit_SqlPassword.Text = SqlPassword;
        }
    }

    #endregion

    /// <summary>
    /// Set the data load to possible values, by TmApi connection only.
    /// </summary>
    public void SetCurrentDbConnectionData(List<string> companyStandards, List<string> projects,
        string companyStandard, string selectProject)
    {
        // The index is looked up in the sorted order that SetCompanyStandards inserts. For
        // example, ["B","A"] with "B" gives index 1, and a missing name gives -1, which selects
        // the first item. companyStandards must be non-null here. If handlers are attached,
        // selecting the standard loads projects through OnLoadProjects, and the next line then
        // replaces that list.
        SetCompanyStandards(companyStandards, companyStandards.OrderBy(o => o).ToList().IndexOf(companyStandard));
        SetProjects(projects, selectProject);

        simpleLabelItem1_ConnectionForm.Text = GetStatusString(Status.Connected);
        ChangeConnectionView(ConnectionState.Connected);
    }

    private void SetCompanyStandards(List<string> companyStandards, int selectedIdx)
    {
        imageListBox_CompanyStandard.Items.Clear();

        // A null list, an empty list or a null first entry leaves the list box empty with no
        // selection.
        if (companyStandards == null) return;

        var firstEntry = companyStandards.FirstOrDefault();
        if (firstEntry == null) return;

        foreach (var standard in companyStandards.OrderBy(o => o)) imageListBox_CompanyStandard.Items.Add(standard);

        // Selecting an index raises SelectedIndexChanged once handlers are wired, which reloads
        // the project list.
        imageListBox_CompanyStandard.SelectedIndex = selectedIdx == -1 ? 0 : selectedIdx;
    }

    private void SetCompanyStandards()
    {
        imageListBox_CompanyStandard.Items.Clear();
        // No explicit sort here; the list box's ascending SortOrder orders the items. Selecting
        // index 0 triggers loading of that standard's projects.
        if (OnLoadCompanyStandards != null)
        {
            var standards = OnLoadCompanyStandards();
            foreach (var standard in standards) imageListBox_CompanyStandard.Items.Add(standard);

            imageListBox_CompanyStandard.SelectedIndex = 0;
        }
    }

    private void SetProjects(List<string> projects, string selectProject)
    {
        imageListBox_Project.Items.Clear();

        if (projects == null) return;

        var firstEntry = projects.FirstOrDefault();
        if (firstEntry == null) return;


        foreach (var project in projects.OrderBy(p => p)) imageListBox_Project.Items.Add(project);

        // The selection index is taken from the sorted order to match the insertion order; -1
        // falls back to the first project.
        var index = projects.OrderBy(p => p).ToList().IndexOf(selectProject);
        imageListBox_Project.SelectedIndex = index == -1 ? 0 : index;
    }

    private void SetProjects(string selectedCompanyStandard)
    {
        imageListBox_Project.Items.Clear();
        imageListBox_Project.SortOrder = SortOrder.Ascending;

        // Skipped when no handler is attached or no standard is selected, leaving the project list
        // empty.
        if (OnLoadProjects != null && !string.IsNullOrEmpty(selectedCompanyStandard))
        {
            var projects = OnLoadProjects(selectedCompanyStandard);
            foreach (var project in projects) imageListBox_Project.Items.Add(project);

            // Always select first item
            imageListBox_Project.SelectedIndex = 0;
        }
    }


    #region Component Designer variables

    /// <summary>
    /// Owns the popup container and image list; disposed in Dispose.
    /// </summary>
    private IContainer components;
    private LayoutControl layoutControl_ConnectionForm;
    private LayoutControlGroup layoutControlGroup_ConnectionForm;
    private EmptySpaceItem emptySpaceItem2_ConnectionForm;
    private SimpleButton simpleButton_Connect;
    /// <summary>
    /// A ListBoxControl with ascending sort, holding project names as plain strings read back
    /// through SelectedValue.
    /// </summary>
    private ListBoxControl imageListBox_Project;
    private ListBoxControl imageListBox_CompanyStandard;
    private LayoutControlItem control_CompanyStandardList;
    private LayoutControlItem control_ProjectList;
    private LayoutControlItem control_Connect;
    private EmptySpaceItem emptySpaceItem5_ConnectionForm;
    private SimpleButton simpleButton_Select;
    private LayoutControlItem layoutControlItem_Select;
    private EmptySpaceItem emptySpaceItem6_ConnectionForm;
    private SimpleLabelItem simpleLabelItem1_ConnectionForm;
    private EmptySpaceItem emptySpaceItem1_ConnectionForm;
    private EmptySpaceItem emptySpaceItem3_ConnectionForm;
    private EmptySpaceItem emptySpaceItem4_ConnectionForm;
    private EmptySpaceItem emptySpaceItem7_ConnectionForm;
    /// <summary>
    /// Typed as the nested OptionButton so the credentials popup opens right-aligned.
    /// </summary>
    private OptionButton dropDown_Options;
    private LayoutControlItem control_Options;
    /// <summary>
    /// Holds the authentication radio group and the four credential editors.
    /// </summary>
    private PopupControlContainer popupControl_Options;
    private LayoutControl layoutControl1;
    /// <summary>
    /// Item values are the string "True" and the bool false; the code reads SelectedIndex, not
    /// these values.
    /// </summary>
    private RadioGroup radio_Authentication;
    private TextEdit edit_SqlPassword;
    private TextEdit edit_SqlUsername;
    private TextEdit edit_Password;
    private TextEdit edit_Username;
    private LayoutControlGroup layoutControlGroup1;
    private LayoutControlItem control_Username;
    private LayoutControlItem control_Userpassword;
    private LayoutControlItem control_SqlUsername;
    private LayoutControlItem control_SqlUserpassword;
    private LayoutControlItem control_Authentication;
    private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
    private DevExpress.XtraLayout.SimpleSeparator simpleSeparator3;
    private SimpleLabelItem simpleLabelItem1;
    private EmptySpaceItem emptySpaceItem1;
    private EmptySpaceItem emptySpaceItem2;
    private EmptySpaceItem emptySpaceItem3;
    /// <summary>
    /// The designer sets EditValue to "", so Server starts as an empty string rather than null.
    /// </summary>
    private ComboBoxEdit comboBoxEdit_Servers;
    private LayoutControlItem control_Servers;
    private System.Windows.Forms.ImageList imageList1;
    private ComboBoxEdit comboBoxEdit_Databases;
    private LayoutControlItem control_Databases;

    #endregion

    #region Code by designer

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Releases the components container before the base form disposes.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out the controls. The change handlers are deliberately absent here and are
    /// attached in SetEvents; only Load and the two button clicks are wired at this point.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.layoutControl_ConnectionForm = new DevExpress.XtraLayout.LayoutControl();
        this.comboBoxEdit_Databases = new DevExpress.XtraEditors.ComboBoxEdit();
        this.comboBoxEdit_Servers = new DevExpress.XtraEditors.ComboBoxEdit();
        this.popupControl_Options = new DevExpress.XtraBars.PopupControlContainer(this.components);
        this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        this.radio_Authentication = new DevExpress.XtraEditors.RadioGroup();
        this.edit_SqlPassword = new DevExpress.XtraEditors.TextEdit();
        this.edit_SqlUsername = new DevExpress.XtraEditors.TextEdit();
        this.edit_Password = new DevExpress.XtraEditors.TextEdit();
        this.edit_Username = new DevExpress.XtraEditors.TextEdit();
        this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        this.control_Username = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_Userpassword = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_SqlUsername = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_SqlUserpassword = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_Authentication = new DevExpress.XtraLayout.LayoutControlItem();
        this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
        this.simpleSeparator3 = new DevExpress.XtraLayout.SimpleSeparator();
        this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
        this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
        this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
        this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
        this.dropDown_Options = new ConnectToTypicalManagerProjectForm.OptionButton();
        this.simpleButton_Select = new DevExpress.XtraEditors.SimpleButton();
        this.simpleButton_Connect = new DevExpress.XtraEditors.SimpleButton();
        this.imageListBox_Project = new DevExpress.XtraEditors.ListBoxControl();
        this.imageListBox_CompanyStandard = new DevExpress.XtraEditors.ListBoxControl();
        this.layoutControlGroup_ConnectionForm = new DevExpress.XtraLayout.LayoutControlGroup();
        this.emptySpaceItem2_ConnectionForm = new DevExpress.XtraLayout.EmptySpaceItem();
        this.control_CompanyStandardList = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_ProjectList = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_Connect = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItem5_ConnectionForm = new DevExpress.XtraLayout.EmptySpaceItem();
        this.layoutControlItem_Select = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItem6_ConnectionForm = new DevExpress.XtraLayout.EmptySpaceItem();
        this.simpleLabelItem1_ConnectionForm = new DevExpress.XtraLayout.SimpleLabelItem();
        this.emptySpaceItem1_ConnectionForm = new DevExpress.XtraLayout.EmptySpaceItem();
        this.emptySpaceItem3_ConnectionForm = new DevExpress.XtraLayout.EmptySpaceItem();
        this.emptySpaceItem4_ConnectionForm = new DevExpress.XtraLayout.EmptySpaceItem();
        this.emptySpaceItem7_ConnectionForm = new DevExpress.XtraLayout.EmptySpaceItem();
        this.control_Options = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_Servers = new DevExpress.XtraLayout.LayoutControlItem();
        this.control_Databases = new DevExpress.XtraLayout.LayoutControlItem();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
        this.clientPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl_ConnectionForm)).BeginInit();
        this.layoutControl_ConnectionForm.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Databases.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Servers.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupControl_Options)).BeginInit();
        this.popupControl_Options.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
        this.layoutControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.radio_Authentication.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_SqlPassword.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_SqlUsername.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_Password.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_Username.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Username)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Userpassword)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_SqlUsername)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_SqlUserpassword)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Authentication)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageListBox_Project)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageListBox_CompanyStandard)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_CompanyStandardList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_ProjectList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Connect)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Select)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7_ConnectionForm)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Options)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Servers)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Databases)).BeginInit();
        this.SuspendLayout();
        // 
        // clientPanel
        // 
        this.clientPanel.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
        this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.clientPanel.Appearance.Options.UseBackColor = true;
        this.clientPanel.Controls.Add(this.layoutControl_ConnectionForm);
        this.clientPanel.Size = new System.Drawing.Size(661, 369);
        // 
        // ribbon
        // 
        this.ribbon.ExpandCollapseItem.Id = 0;
        this.ribbon.Size = new System.Drawing.Size(661, 32);
        // 
        // layoutControl_ConnectionForm
        // 
        this.layoutControl_ConnectionForm.Controls.Add(this.comboBoxEdit_Databases);
        this.layoutControl_ConnectionForm.Controls.Add(this.comboBoxEdit_Servers);
        this.layoutControl_ConnectionForm.Controls.Add(this.popupControl_Options);
        this.layoutControl_ConnectionForm.Controls.Add(this.dropDown_Options);
        this.layoutControl_ConnectionForm.Controls.Add(this.simpleButton_Select);
        this.layoutControl_ConnectionForm.Controls.Add(this.simpleButton_Connect);
        this.layoutControl_ConnectionForm.Controls.Add(this.imageListBox_Project);
        this.layoutControl_ConnectionForm.Controls.Add(this.imageListBox_CompanyStandard);
        this.layoutControl_ConnectionForm.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutControl_ConnectionForm.Location = new System.Drawing.Point(2, 2);
        this.layoutControl_ConnectionForm.Name = "layoutControl_ConnectionForm";
        this.layoutControl_ConnectionForm.OptionsView.UseDefaultDragAndDropRendering = false;
        this.layoutControl_ConnectionForm.Root = this.layoutControlGroup_ConnectionForm;
        this.layoutControl_ConnectionForm.Size = new System.Drawing.Size(657, 365);
        this.layoutControl_ConnectionForm.TabIndex = 0;
        this.layoutControl_ConnectionForm.Text = "layoutControl1";
        // 
        // comboBoxEdit_Databases
        // 
        this.comboBoxEdit_Databases.EditValue = "";
        this.comboBoxEdit_Databases.Location = new System.Drawing.Point(339, 28);
        this.comboBoxEdit_Databases.MenuManager = this.ribbon;
        this.comboBoxEdit_Databases.Name = "comboBoxEdit_Databases";
        this.comboBoxEdit_Databases.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboBoxEdit_Databases.Properties.NullText = "";
        this.comboBoxEdit_Databases.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.comboBoxEdit_Databases.Size = new System.Drawing.Size(306, 20);
        this.comboBoxEdit_Databases.StyleController = this.layoutControl_ConnectionForm;
        this.comboBoxEdit_Databases.TabIndex = 17;
        // 
        // comboBoxEdit_Servers
        // 
        this.comboBoxEdit_Servers.EditValue = "";
        this.comboBoxEdit_Servers.Location = new System.Drawing.Point(12, 28);
        this.comboBoxEdit_Servers.MenuManager = this.ribbon;
        this.comboBoxEdit_Servers.Name = "comboBoxEdit_Servers";
        this.comboBoxEdit_Servers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboBoxEdit_Servers.Properties.NullText = "";
        this.comboBoxEdit_Servers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.comboBoxEdit_Servers.Size = new System.Drawing.Size(306, 20);
        this.comboBoxEdit_Servers.StyleController = this.layoutControl_ConnectionForm;
        this.comboBoxEdit_Servers.TabIndex = 16;
        // 
        // popupControl_Options
        // 
        this.popupControl_Options.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.popupControl_Options.Controls.Add(this.layoutControl1);
        this.popupControl_Options.Location = new System.Drawing.Point(197, 117);
        this.popupControl_Options.Name = "popupControl_Options";
        this.popupControl_Options.Ribbon = this.ribbon;
        this.popupControl_Options.Size = new System.Drawing.Size(250, 250);
        this.popupControl_Options.TabIndex = 15;
        this.popupControl_Options.Visible = false;
        // 
        // layoutControl1
        // 
        this.layoutControl1.Controls.Add(this.radio_Authentication);
        this.layoutControl1.Controls.Add(this.edit_SqlPassword);
        this.layoutControl1.Controls.Add(this.edit_SqlUsername);
        this.layoutControl1.Controls.Add(this.edit_Password);
        this.layoutControl1.Controls.Add(this.edit_Username);
        this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutControl1.Location = new System.Drawing.Point(0, 0);
        this.layoutControl1.Name = "layoutControl1";
        this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(303, 344, 250, 350);
        this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
        this.layoutControl1.Root = this.layoutControlGroup1;
        this.layoutControl1.Size = new System.Drawing.Size(250, 250);
        this.layoutControl1.TabIndex = 0;
        this.layoutControl1.Text = "layoutControl1";
        // 
        // radio_Authentication
        // 
        this.radio_Authentication.EditValue = "True";
        this.radio_Authentication.Location = new System.Drawing.Point(12, 28);
        this.radio_Authentication.MenuManager = this.ribbon;
        this.radio_Authentication.Name = "radio_Authentication";
        this.radio_Authentication.Properties.Columns = 2;
        this.radio_Authentication.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
        this.radio_Authentication.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("True", "Windows", true, true),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "SQL", true, false)});
        this.radio_Authentication.Size = new System.Drawing.Size(226, 25);
        this.radio_Authentication.StyleController = this.layoutControl1;
        this.radio_Authentication.TabIndex = 9;
        // 
        // edit_SqlPassword
        // 
        this.edit_SqlPassword.Location = new System.Drawing.Point(85, 167);
        this.edit_SqlPassword.MenuManager = this.ribbon;
        this.edit_SqlPassword.Name = "edit_SqlPassword";
        this.edit_SqlPassword.Properties.UseSystemPasswordChar = true;
        this.edit_SqlPassword.Size = new System.Drawing.Size(153, 20);
        this.edit_SqlPassword.StyleController = this.layoutControl1;
        this.edit_SqlPassword.TabIndex = 7;
        // 
        // edit_SqlUsername
        // 
        this.edit_SqlUsername.Location = new System.Drawing.Point(85, 143);
        this.edit_SqlUsername.MenuManager = this.ribbon;
        this.edit_SqlUsername.Name = "edit_SqlUsername";
        this.edit_SqlUsername.Size = new System.Drawing.Size(153, 20);
        this.edit_SqlUsername.StyleController = this.layoutControl1;
        this.edit_SqlUsername.TabIndex = 6;
        // 
        // edit_Password
        // 
        this.edit_Password.Location = new System.Drawing.Point(85, 91);
        this.edit_Password.MenuManager = this.ribbon;
        this.edit_Password.Name = "edit_Password";
        this.edit_Password.Properties.UseSystemPasswordChar = true;
        this.edit_Password.Size = new System.Drawing.Size(153, 20);
        this.edit_Password.StyleController = this.layoutControl1;
        this.edit_Password.TabIndex = 5;
        // 
        // edit_Username
        // 
        this.edit_Username.Location = new System.Drawing.Point(85, 67);
        this.edit_Username.MenuManager = this.ribbon;
        this.edit_Username.Name = "edit_Username";
        this.edit_Username.Size = new System.Drawing.Size(153, 20);
        this.edit_Username.StyleController = this.layoutControl1;
        this.edit_Username.TabIndex = 4;
        // 
        // layoutControlGroup1
        // 
        this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.layoutControlGroup1.GroupBordersVisible = false;
        this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.control_Username,
            this.control_Userpassword,
            this.control_SqlUsername,
            this.control_SqlUserpassword,
            this.control_Authentication,
            this.simpleSeparator2,
            this.simpleSeparator3,
            this.simpleLabelItem1,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.emptySpaceItem3});
        this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
        this.layoutControlGroup1.Name = "Root";
        this.layoutControlGroup1.Size = new System.Drawing.Size(250, 250);
        this.layoutControlGroup1.TextVisible = false;
        // 
        // control_Username
        // 
        this.control_Username.Control = this.edit_Username;
        this.control_Username.Location = new System.Drawing.Point(0, 55);
        this.control_Username.Name = "control_Username";
        this.control_Username.Size = new System.Drawing.Size(230, 24);
        this.control_Username.Text = "User name";
        this.control_Username.TextSize = new System.Drawing.Size(70, 13);
        // 
        // control_Userpassword
        // 
        this.control_Userpassword.Control = this.edit_Password;
        this.control_Userpassword.Location = new System.Drawing.Point(0, 79);
        this.control_Userpassword.Name = "control_Userpassword";
        this.control_Userpassword.Size = new System.Drawing.Size(230, 24);
        this.control_Userpassword.Text = "Password";
        this.control_Userpassword.TextSize = new System.Drawing.Size(70, 13);
        // 
        // control_SqlUsername
        // 
        this.control_SqlUsername.Control = this.edit_SqlUsername;
        this.control_SqlUsername.Location = new System.Drawing.Point(0, 131);
        this.control_SqlUsername.Name = "control_SqlUsername";
        this.control_SqlUsername.Size = new System.Drawing.Size(230, 24);
        this.control_SqlUsername.Text = "User name";
        this.control_SqlUsername.TextSize = new System.Drawing.Size(70, 13);
        // 
        // control_SqlUserpassword
        // 
        this.control_SqlUserpassword.Control = this.edit_SqlPassword;
        this.control_SqlUserpassword.Location = new System.Drawing.Point(0, 155);
        this.control_SqlUserpassword.Name = "control_SqlUserpassword";
        this.control_SqlUserpassword.Size = new System.Drawing.Size(230, 24);
        this.control_SqlUserpassword.Text = "Password";
        this.control_SqlUserpassword.TextSize = new System.Drawing.Size(70, 13);
        // 
        // control_Authentication
        // 
        this.control_Authentication.Control = this.radio_Authentication;
        this.control_Authentication.Location = new System.Drawing.Point(0, 0);
        this.control_Authentication.Name = "control_Authentication";
        this.control_Authentication.Size = new System.Drawing.Size(230, 45);
        this.control_Authentication.Text = "Authentication";
        this.control_Authentication.TextLocation = DevExpress.Utils.Locations.Top;
        this.control_Authentication.TextSize = new System.Drawing.Size(70, 13);
        // 
        // simpleSeparator2
        // 
        this.simpleSeparator2.AllowHotTrack = false;
        this.simpleSeparator2.Location = new System.Drawing.Point(0, 103);
        this.simpleSeparator2.Name = "simpleSeparator2";
        this.simpleSeparator2.Size = new System.Drawing.Size(230, 1);
        // 
        // simpleSeparator3
        // 
        this.simpleSeparator3.AllowHotTrack = false;
        this.simpleSeparator3.Location = new System.Drawing.Point(0, 189);
        this.simpleSeparator3.Name = "simpleSeparator3";
        this.simpleSeparator3.Size = new System.Drawing.Size(230, 1);
        // 
        // simpleLabelItem1
        // 
        this.simpleLabelItem1.AllowHotTrack = false;
        this.simpleLabelItem1.Location = new System.Drawing.Point(0, 114);
        this.simpleLabelItem1.Name = "simpleLabelItem1";
        this.simpleLabelItem1.Size = new System.Drawing.Size(230, 17);
        this.simpleLabelItem1.Text = "SQL login";
        this.simpleLabelItem1.TextSize = new System.Drawing.Size(70, 13);
        // 
        // emptySpaceItem1
        // 
        this.emptySpaceItem1.AllowHotTrack = false;
        this.emptySpaceItem1.Location = new System.Drawing.Point(0, 45);
        this.emptySpaceItem1.Name = "emptySpaceItem1";
        this.emptySpaceItem1.Size = new System.Drawing.Size(230, 10);
        this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem2
        // 
        this.emptySpaceItem2.AllowHotTrack = false;
        this.emptySpaceItem2.Location = new System.Drawing.Point(0, 104);
        this.emptySpaceItem2.Name = "emptySpaceItem2";
        this.emptySpaceItem2.Size = new System.Drawing.Size(230, 10);
        this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem3
        // 
        this.emptySpaceItem3.AllowHotTrack = false;
        this.emptySpaceItem3.Location = new System.Drawing.Point(0, 179);
        this.emptySpaceItem3.Name = "emptySpaceItem3";
        this.emptySpaceItem3.Size = new System.Drawing.Size(230, 10);
        this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
        // 
        // dropDown_Options
        // 
        this.dropDown_Options.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
        this.dropDown_Options.DropDownControl = this.popupControl_Options;
        this.dropDown_Options.Location = new System.Drawing.Point(574, 52);
        this.dropDown_Options.MenuManager = this.ribbon;
        this.dropDown_Options.Name = "dropDown_Options";
        this.dropDown_Options.Size = new System.Drawing.Size(71, 22);
        this.dropDown_Options.StyleController = this.layoutControl_ConnectionForm;
        this.dropDown_Options.TabIndex = 14;
        this.dropDown_Options.Text = "Options";
        // 
        // simpleButton_Select
        // 
        this.simpleButton_Select.Location = new System.Drawing.Point(574, 331);
        this.simpleButton_Select.Name = "simpleButton_Select";
        this.simpleButton_Select.Size = new System.Drawing.Size(71, 22);
        this.simpleButton_Select.StyleController = this.layoutControl_ConnectionForm;
        this.simpleButton_Select.TabIndex = 11;
        this.simpleButton_Select.Text = "Select";
        this.simpleButton_Select.Click += new System.EventHandler(this.simpleButton_Select_Click);
        // 
        // simpleButton_Connect
        // 
        this.simpleButton_Connect.Location = new System.Drawing.Point(489, 52);
        this.simpleButton_Connect.Name = "simpleButton_Connect";
        this.simpleButton_Connect.Size = new System.Drawing.Size(71, 22);
        this.simpleButton_Connect.StyleController = this.layoutControl_ConnectionForm;
        this.simpleButton_Connect.TabIndex = 8;
        this.simpleButton_Connect.Text = "Connect";
        this.simpleButton_Connect.Click += new System.EventHandler(this.simpleButton_Connect_Click);
        // 
        // imageListBox_Project
        // 
        this.imageListBox_Project.Location = new System.Drawing.Point(339, 104);
        this.imageListBox_Project.Name = "imageListBox_Project";
        this.imageListBox_Project.Size = new System.Drawing.Size(306, 213);
        this.imageListBox_Project.StyleController = this.layoutControl_ConnectionForm;
        this.imageListBox_Project.TabIndex = 7;
        this.imageListBox_Project.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        // 
        // imageListBox_CompanyStandard
        // 
        this.imageListBox_CompanyStandard.Location = new System.Drawing.Point(12, 104);
        this.imageListBox_CompanyStandard.Name = "imageListBox_CompanyStandard";
        this.imageListBox_CompanyStandard.Size = new System.Drawing.Size(306, 213);
        this.imageListBox_CompanyStandard.StyleController = this.layoutControl_ConnectionForm;
        this.imageListBox_CompanyStandard.TabIndex = 6;
        this.imageListBox_CompanyStandard.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        // 
        // layoutControlGroup_ConnectionForm
        // 
        this.layoutControlGroup_ConnectionForm.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.layoutControlGroup_ConnectionForm.GroupBordersVisible = false;
        this.layoutControlGroup_ConnectionForm.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2_ConnectionForm,
            this.control_CompanyStandardList,
            this.control_ProjectList,
            this.control_Connect,
            this.emptySpaceItem5_ConnectionForm,
            this.layoutControlItem_Select,
            this.emptySpaceItem6_ConnectionForm,
            this.simpleLabelItem1_ConnectionForm,
            this.emptySpaceItem1_ConnectionForm,
            this.emptySpaceItem3_ConnectionForm,
            this.emptySpaceItem4_ConnectionForm,
            this.emptySpaceItem7_ConnectionForm,
            this.control_Options,
            this.control_Servers,
            this.control_Databases});
        this.layoutControlGroup_ConnectionForm.Location = new System.Drawing.Point(0, 0);
        this.layoutControlGroup_ConnectionForm.Name = "Root";
        this.layoutControlGroup_ConnectionForm.Size = new System.Drawing.Size(657, 365);
        this.layoutControlGroup_ConnectionForm.TextVisible = false;
        // 
        // emptySpaceItem2_ConnectionForm
        // 
        this.emptySpaceItem2_ConnectionForm.AllowHotTrack = false;
        this.emptySpaceItem2_ConnectionForm.Location = new System.Drawing.Point(0, 40);
        this.emptySpaceItem2_ConnectionForm.MaxSize = new System.Drawing.Size(310, 36);
        this.emptySpaceItem2_ConnectionForm.MinSize = new System.Drawing.Size(310, 36);
        this.emptySpaceItem2_ConnectionForm.Name = "emptySpaceItem2";
        this.emptySpaceItem2_ConnectionForm.Size = new System.Drawing.Size(310, 36);
        this.emptySpaceItem2_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.emptySpaceItem2_ConnectionForm.TextSize = new System.Drawing.Size(0, 0);
        // 
        // control_CompanyStandardList
        // 
        this.control_CompanyStandardList.Control = this.imageListBox_CompanyStandard;
        this.control_CompanyStandardList.Location = new System.Drawing.Point(0, 76);
        this.control_CompanyStandardList.MaxSize = new System.Drawing.Size(310, 233);
        this.control_CompanyStandardList.MinSize = new System.Drawing.Size(310, 233);
        this.control_CompanyStandardList.Name = "control_CompanyStandardList";
        this.control_CompanyStandardList.Size = new System.Drawing.Size(310, 233);
        this.control_CompanyStandardList.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.control_CompanyStandardList.Text = "Select company standard";
        this.control_CompanyStandardList.TextLocation = DevExpress.Utils.Locations.Top;
        this.control_CompanyStandardList.TextSize = new System.Drawing.Size(182, 13);
        // 
        // control_ProjectList
        // 
        this.control_ProjectList.Control = this.imageListBox_Project;
        this.control_ProjectList.Location = new System.Drawing.Point(327, 76);
        this.control_ProjectList.MaxSize = new System.Drawing.Size(310, 233);
        this.control_ProjectList.MinSize = new System.Drawing.Size(310, 233);
        this.control_ProjectList.Name = "control_ProjectList";
        this.control_ProjectList.Size = new System.Drawing.Size(310, 233);
        this.control_ProjectList.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.control_ProjectList.Text = "Select project";
        this.control_ProjectList.TextLocation = DevExpress.Utils.Locations.Top;
        this.control_ProjectList.TextSize = new System.Drawing.Size(182, 13);
        // 
        // control_Connect
        // 
        this.control_Connect.Control = this.simpleButton_Connect;
        this.control_Connect.Location = new System.Drawing.Point(477, 40);
        this.control_Connect.MaxSize = new System.Drawing.Size(75, 26);
        this.control_Connect.MinSize = new System.Drawing.Size(75, 26);
        this.control_Connect.Name = "control_Connect";
        this.control_Connect.Size = new System.Drawing.Size(75, 26);
        this.control_Connect.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.control_Connect.TextSize = new System.Drawing.Size(0, 0);
        this.control_Connect.TextVisible = false;
        // 
        // emptySpaceItem5_ConnectionForm
        // 
        this.emptySpaceItem5_ConnectionForm.AllowHotTrack = false;
        this.emptySpaceItem5_ConnectionForm.Location = new System.Drawing.Point(327, 40);
        this.emptySpaceItem5_ConnectionForm.MaxSize = new System.Drawing.Size(150, 26);
        this.emptySpaceItem5_ConnectionForm.MinSize = new System.Drawing.Size(150, 26);
        this.emptySpaceItem5_ConnectionForm.Name = "emptySpaceItem5";
        this.emptySpaceItem5_ConnectionForm.Size = new System.Drawing.Size(150, 26);
        this.emptySpaceItem5_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.emptySpaceItem5_ConnectionForm.TextSize = new System.Drawing.Size(0, 0);
        // 
        // layoutControlItem_Select
        // 
        this.layoutControlItem_Select.Control = this.simpleButton_Select;
        this.layoutControlItem_Select.Location = new System.Drawing.Point(562, 319);
        this.layoutControlItem_Select.MaxSize = new System.Drawing.Size(75, 26);
        this.layoutControlItem_Select.MinSize = new System.Drawing.Size(75, 26);
        this.layoutControlItem_Select.Name = "layoutControlItem_Select";
        this.layoutControlItem_Select.Size = new System.Drawing.Size(75, 26);
        this.layoutControlItem_Select.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.layoutControlItem_Select.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem_Select.TextVisible = false;
        // 
        // emptySpaceItem6_ConnectionForm
        // 
        this.emptySpaceItem6_ConnectionForm.AllowHotTrack = false;
        this.emptySpaceItem6_ConnectionForm.Location = new System.Drawing.Point(310, 0);
        this.emptySpaceItem6_ConnectionForm.MaxSize = new System.Drawing.Size(17, 319);
        this.emptySpaceItem6_ConnectionForm.MinSize = new System.Drawing.Size(17, 319);
        this.emptySpaceItem6_ConnectionForm.Name = "emptySpaceItem6";
        this.emptySpaceItem6_ConnectionForm.Size = new System.Drawing.Size(17, 319);
        this.emptySpaceItem6_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.emptySpaceItem6_ConnectionForm.TextSize = new System.Drawing.Size(0, 0);
        // 
        // simpleLabelItem1_ConnectionForm
        // 
        this.simpleLabelItem1_ConnectionForm.AllowHotTrack = false;
        this.simpleLabelItem1_ConnectionForm.Location = new System.Drawing.Point(0, 319);
        this.simpleLabelItem1_ConnectionForm.MaxSize = new System.Drawing.Size(562, 26);
        this.simpleLabelItem1_ConnectionForm.MinSize = new System.Drawing.Size(562, 26);
        this.simpleLabelItem1_ConnectionForm.Name = "simpleLabelItem1";
        this.simpleLabelItem1_ConnectionForm.Size = new System.Drawing.Size(562, 26);
        this.simpleLabelItem1_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.simpleLabelItem1_ConnectionForm.Text = "Connection status: ";
        this.simpleLabelItem1_ConnectionForm.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
        this.simpleLabelItem1_ConnectionForm.TextSize = new System.Drawing.Size(94, 13);
        // 
        // emptySpaceItem1_ConnectionForm
        // 
        this.emptySpaceItem1_ConnectionForm.AllowHotTrack = false;
        this.emptySpaceItem1_ConnectionForm.Location = new System.Drawing.Point(552, 40);
        this.emptySpaceItem1_ConnectionForm.MaxSize = new System.Drawing.Size(10, 26);
        this.emptySpaceItem1_ConnectionForm.MinSize = new System.Drawing.Size(10, 26);
        this.emptySpaceItem1_ConnectionForm.Name = "emptySpaceItem1";
        this.emptySpaceItem1_ConnectionForm.Size = new System.Drawing.Size(10, 26);
        this.emptySpaceItem1_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.emptySpaceItem1_ConnectionForm.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem3_ConnectionForm
        // 
        this.emptySpaceItem3_ConnectionForm.AllowHotTrack = false;
        this.emptySpaceItem3_ConnectionForm.Location = new System.Drawing.Point(327, 66);
        this.emptySpaceItem3_ConnectionForm.MaxSize = new System.Drawing.Size(310, 10);
        this.emptySpaceItem3_ConnectionForm.MinSize = new System.Drawing.Size(310, 10);
        this.emptySpaceItem3_ConnectionForm.Name = "emptySpaceItem3";
        this.emptySpaceItem3_ConnectionForm.Size = new System.Drawing.Size(310, 10);
        this.emptySpaceItem3_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.emptySpaceItem3_ConnectionForm.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem4_ConnectionForm
        // 
        this.emptySpaceItem4_ConnectionForm.AllowHotTrack = false;
        this.emptySpaceItem4_ConnectionForm.Location = new System.Drawing.Point(327, 309);
        this.emptySpaceItem4_ConnectionForm.MaxSize = new System.Drawing.Size(310, 10);
        this.emptySpaceItem4_ConnectionForm.MinSize = new System.Drawing.Size(310, 10);
        this.emptySpaceItem4_ConnectionForm.Name = "emptySpaceItem4";
        this.emptySpaceItem4_ConnectionForm.Size = new System.Drawing.Size(310, 10);
        this.emptySpaceItem4_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.emptySpaceItem4_ConnectionForm.TextSize = new System.Drawing.Size(0, 0);
        // 
        // emptySpaceItem7_ConnectionForm
        // 
        this.emptySpaceItem7_ConnectionForm.AllowHotTrack = false;
        this.emptySpaceItem7_ConnectionForm.Location = new System.Drawing.Point(0, 309);
        this.emptySpaceItem7_ConnectionForm.MaxSize = new System.Drawing.Size(310, 10);
        this.emptySpaceItem7_ConnectionForm.MinSize = new System.Drawing.Size(310, 10);
        this.emptySpaceItem7_ConnectionForm.Name = "emptySpaceItem7";
        this.emptySpaceItem7_ConnectionForm.Size = new System.Drawing.Size(310, 10);
        this.emptySpaceItem7_ConnectionForm.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.emptySpaceItem7_ConnectionForm.TextSize = new System.Drawing.Size(0, 0);
        // 
        // control_Options
        // 
        this.control_Options.Control = this.dropDown_Options;
        this.control_Options.Location = new System.Drawing.Point(562, 40);
        this.control_Options.MaxSize = new System.Drawing.Size(75, 26);
        this.control_Options.MinSize = new System.Drawing.Size(75, 26);
        this.control_Options.Name = "control_Options";
        this.control_Options.Size = new System.Drawing.Size(75, 26);
        this.control_Options.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.control_Options.TextSize = new System.Drawing.Size(0, 0);
        this.control_Options.TextVisible = false;
        // 
        // control_Servers
        // 
        this.control_Servers.Control = this.comboBoxEdit_Servers;
        this.control_Servers.Location = new System.Drawing.Point(0, 0);
        this.control_Servers.MaxSize = new System.Drawing.Size(310, 40);
        this.control_Servers.MinSize = new System.Drawing.Size(310, 40);
        this.control_Servers.Name = "control_Servers";
        this.control_Servers.Size = new System.Drawing.Size(310, 40);
        this.control_Servers.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.control_Servers.Text = "Connect to Typical Manager server";
        this.control_Servers.TextLocation = DevExpress.Utils.Locations.Top;
        this.control_Servers.TextSize = new System.Drawing.Size(182, 13);
        // 
        // control_Databases
        // 
        this.control_Databases.Control = this.comboBoxEdit_Databases;
        this.control_Databases.Location = new System.Drawing.Point(327, 0);
        this.control_Databases.MaxSize = new System.Drawing.Size(310, 40);
        this.control_Databases.MinSize = new System.Drawing.Size(310, 40);
        this.control_Databases.Name = "control_Databases";
        this.control_Databases.Size = new System.Drawing.Size(310, 40);
        this.control_Databases.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.control_Databases.Text = "Connect to Typical Manager database";
        this.control_Databases.TextLocation = DevExpress.Utils.Locations.Top;
        this.control_Databases.TextSize = new System.Drawing.Size(182, 13);
        // 
        // imageList1
        // 
        this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
        this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
        this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // ConnectToTypicalManagerProjectForm
        // 
        this.Appearance.BackColor = System.Drawing.SystemColors.Control;
        this.Appearance.ForeColor = System.Drawing.Color.Black;
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(661, 401);
        this.Name = "ConnectToTypicalManagerProjectForm";
        this.Text = "Connect to Typical Manager project";
        this.Load += new System.EventHandler(this.ConnectToTypicalManagerProjectForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
        this.clientPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl_ConnectionForm)).EndInit();
        this.layoutControl_ConnectionForm.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Databases.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Servers.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupControl_Options)).EndInit();
        this.popupControl_Options.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
        this.layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.radio_Authentication.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_SqlPassword.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_SqlUsername.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_Password.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.edit_Username.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Username)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Userpassword)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_SqlUsername)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_SqlUserpassword)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Authentication)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageListBox_Project)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageListBox_CompanyStandard)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_CompanyStandardList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_ProjectList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Connect)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Select)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7_ConnectionForm)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Options)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Servers)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.control_Databases)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
