/*
 * Drives the dialog that connects the AutoCAD add-in to a TypicalManager database.
 * ConnectToTypicalManagerProject builds the form from the saved settings and the current Windows
 * user name. It fills the form in advance when a connection is already open, wires the form's
 * events to the private methods and shows the form modally. Those methods pass each request to the
 * controller's single ApiConnectionService or to the static TmApiService. SetConnection writes the
 * entered connection data to Settings.Default after every attempt.
 */
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Utils;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.DataTransferObjects;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Service;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Enum;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Controllers
{
    public class ConnectionController
    {
        /// <summary>
        /// Created once per controller and shared by every handler, so connect, list and disconnect
        /// calls all act on the same service instance.
        /// </summary>
        private readonly ApiConnectionService fConnectionService;

        public ConnectionController()
        {
            this.fConnectionService = new ApiConnectionService();
        }

        public void ConnectToTypicalManagerProject()
        {
            using (ConnectToTypicalManagerProjectForm connectionForm = new ConnectToTypicalManagerProjectForm(new ConnectionInfoDto(Settings.Default, GetWindowsIdentityName())))
            {
                // Company standards and projects are loaded only when a connection is already
                // open. A missing selected standard or project becomes an empty string, and
                // projects are then requested for an empty standard name.
                if (fConnectionService.IsConnectionOpen())
                {
                    string selectedCompanyStandardName = TmApiService.SelectedCompanyStandard == null ? string.Empty : TmApiService.SelectedCompanyStandard.Name;
                    string selectedProjectName = TmApiService.SelectedProject == null ? string.Empty : TmApiService.SelectedProject.Name;
                    List<string> companyStandards = TmApiService.GetCompanyStandards(fConnectionService);
                    List<string> projects = TmApiService.GetProjects(selectedCompanyStandardName);
                    connectionForm.SetCurrentDbConnectionData(companyStandards, projects, selectedCompanyStandardName, selectedProjectName);
                }
                // The handlers must be attached before ShowDialog, which blocks until the form
                // closes. The using block disposes the form afterwards.
                connectionForm.OnRefreshServerNames += GetServers;
                connectionForm.OnRefreshDatabaseNames += GetDatabases;
                connectionForm.OnSetConnection += SetConnection;
                connectionForm.OnDisconnect += Disconnect;
                connectionForm.OnLoadCompanyStandards += GetCompanyStandards;
                connectionForm.OnLoadProjects += GetProjects;
                connectionForm.OnSelectProject += connectionForm_OnSelectProject;
                connectionForm.ShowDialog();
            }
        }

        private List<string> GetServers()
        {
            return fConnectionService.GetServers();
        }
        private List<string> GetDatabases(string server)
        {
            return fConnectionService.GetDatabasesFromServer(server);
        }

        private IValidationResult SetConnection(ConnectToTypicalManagerProjectForm data)
        {
            IValidationResult connectionCheck;

            // Windows mode passes the shortened Windows user name and empty strings for the
            // password and both SQL credentials. SQL mode passes all four credential values typed
            // into the form.
            if (data.WindowsAuthentication)
            {
                connectionCheck = fConnectionService.ConnectToDatabase(AuthenticationMode.Windows,
                                                                        GetWindowsIdentityName(),
                                                                        "",
                                                                        "",
                                                                        "",
                                                                        data.Server,
                                                                        data.Database,
                                                                        ApiFeature.Electrical);
            }
            else
            {
                connectionCheck = fConnectionService.ConnectToDatabase(AuthenticationMode.SQL,
                                                                        data.Username,
                                                                        data.Password,
                                                                        data.SqlUsername,
                                                                        data.SqlPassword,
                                                                        data.Server,
                                                                        data.Database,
                                                                        ApiFeature.Electrical);
            }

            // A null result is treated as success. Only then are the chosen server and database
            // stored, along with the known server and database lists as newline-joined strings.
            if (connectionCheck == null)
            {
                Settings.Default.Server = data.Server;
                Settings.Default.Database = data.Database;
                Settings.Default.Servers = data.Servers.JoinToNewLineString();
                Settings.Default.Databases = data.Databases.JoinToNewLineString();
            }

            // The credentials and the authentication choice are saved after every attempt, whether
            // it succeeded or not. Both passwords are encrypted so that ConnectionInfoDto can
            // decrypt them when the form next opens.
            var encoder = new ApplicationEncoder();
            Settings.Default.Username = data.Username;
            Settings.Default.Password = encoder.Encrypt(data.Password);
            Settings.Default.SqlUsername = data.SqlUsername;
            Settings.Default.SqlPassword = encoder.Encrypt(data.SqlPassword);
            Settings.Default.WindowsAuthentication = data.WindowsAuthentication;
            Settings.Default.Save();
            return connectionCheck;
        }

        private void Disconnect()
        {
            TmApiService.Disconnect(fConnectionService);
        }

        private string GetWindowsIdentityName()
        {
            return WindowsIdentity.GetCurrent().Name.Split('\\').Last();
        }

        /// <summary>
        /// Serves the form's load event. The same TmApiService call also fills the form in advance
        /// when a connection is already open.
        /// </summary>
        private List<string> GetCompanyStandards()
        {
            return TmApiService.GetCompanyStandards(fConnectionService);
        }

        private List<string> GetProjects(string companyStandardName)
        {
            return TmApiService.GetProjects(companyStandardName);
        }

        private void connectionForm_OnSelectProject(string projectName)
        {
            TmApiService.SetSelectedProject(projectName);
        }
    }
}
