/*
 * Static selection state filled in a fixed order. GetCompanyStandards caches the standards from
 * the service, GetProjects picks one by name and caches its projects, and SetSelectedProject picks
 * one of those. ConnectToProject only raises its event. Disconnect closes the SQL connection,
 * clears both selections and raises OnDisconnect. Events carry a null sender since there is no
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Api.ApplicationService;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Service
{
    /// <summary>
    /// The add-in's session with the main database: the company standards read at connect, the selected standard and
    /// project, and the events that tell the palette of a connect or disconnect.
    /// </summary>
    public static class TmApiService
    {
        private static List<ApiCompanyStandard> fCompanyStandards = new List<ApiCompanyStandard>();
        private static List<ApiProject> fProjects = new List<ApiProject>();

        public static event EventHandler OnConnectToProject;
        public static event EventHandler OnDisconnect;

        public static ApiCompanyStandard SelectedCompanyStandard { get; private set; }

        public static ApiProject SelectedProject { get; private set; }

        /// <summary>
        /// True as soon as a project is selected, even before ConnectToProject runs.
        /// </summary>
        public static bool ValidConnection => SelectedProject != null;

        public static List<string> GetCompanyStandards(ApiConnectionService service)
        {
            fCompanyStandards = service.GetCompanyStandards();
            return fCompanyStandards.Select(c => c.Name).ToList();
        }

        public static List<string> GetProjects(string companyStandardName)
        {
            // An unknown name clears the selected standard and gives an empty project list.
            // SelectedProject keeps its value.
            SelectedCompanyStandard = fCompanyStandards.FirstOrDefault(c => c.Name == companyStandardName);
            fProjects = SelectedCompanyStandard?.Projects ?? new List<ApiProject>();
            return fProjects.Select(p => p.Name).ToList();
        }

        public static void SetSelectedProject(string projectName)
        {
            // An unknown name, or a call before GetProjects, sets SelectedProject to null.
            SelectedProject = fProjects.FirstOrDefault(p => p.Name == projectName);
        }

        public static void ConnectToProject()
        {
            OnConnectToProject?.Invoke(null, EventArgs.Empty);
        }

        public static void Disconnect(ApiConnectionService service)
        {
            // The cached standard and project lists survive. Only the selections are cleared.
            service.DisconnectFromSql();
            SelectedProject = null;
            SelectedCompanyStandard = null;
            OnDisconnect?.Invoke(null, EventArgs.Empty);
        }
    }
}
