/*
 * Decides whether a requested process may go ahead by looking up that process's condition delegate
 * and running it at check time. Conditions for output generation, import/export and project view
 * calculation are fixed at construction. The open-form and print-dashboard entries start as null
 * and must be filled by their setter before they are checked. Conditions combine the project view
 * controller's validity verdict with the team work controller's activity-claimed flag. Both
 * controllers are resolved through the service locator on every call.
 */
using System;
using System.Collections.Generic;

using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ProcessController : IProcessController
    {
        #region Fields

        /// <summary>
        /// Maps each process to its gate; a process with no entry is always allowed.
        /// </summary>
        private Dictionary<Processes, Func<bool>> fProcessConditions;

        #endregion

        #region Constructors

        public ProcessController()
        {
            Initialize();
        }

        #endregion

        #region Methods

        #region Appcode

        public bool IsAllowedToContinue(Processes process)
        {
            // A missing key yields true without calling anything, but a key holding null (open
            // form or print dashboard before their setter runs) invokes a null delegate and
            // throws.
            return !fProcessConditions.TryGetValue(process, out var condition) || condition();
        }

        public void SetConditionPrintDashBoard(bool onlyActiveProjectData, bool projectViewStatusCanBeIgnored)
        {
            // Overwrites any earlier condition; the captured flags are only evaluated when the
            // process is checked, so the dialog can appear repeatedly.
            fProcessConditions[Processes.PrintDashBoard] = () =>
            {
                return CreateConditionPrintDashBoard(onlyActiveProjectData, projectViewStatusCanBeIgnored);
            };
        }

        public void SetConditionOpenForm(bool requiresProjectViewData)
        {
            fProcessConditions[Processes.OpenForm] = () =>
            {
                return CreateConditionOpenForm(requiresProjectViewData);
            };
        }

        /// <summary>
        /// The options choose which buttons the validity check offers, which limits the results it
        /// can return.
        /// </summary>
        private HasValidProjectViewResult CheckProjectViewValidity(ProjectViewDialogFormOptions options)
        {
            return ServiceLocator.Resolve<IProjectViewController>().HasValidProjectView(options);
        }

        private bool IsActivityClaimed()
        {
            return ServiceLocator.Resolve<ITeamWorkController>().IsActivityClaimed();
        }

        private void Initialize()
        {
            fProcessConditions = new Dictionary<Processes, Func<bool>>()
            {
                { Processes.GenerateOutPut, CreateConditionGenerateOutPut },
                { Processes.ImportExport, CreateConditionImportExport },
                { Processes.CalculateProjectView, CreateConditionCalculateProjectView },
                { Processes.OpenForm, null },
                { Processes.PrintDashBoard, null }
            };
        }

        private bool CreateConditionPrintDashBoard(bool onlyActiveProjectData, bool projectViewStatusCanBeIgnored)
        {

            // Without the active-data restriction the dashboard prints with no project view or
            // claim check.
            if (!onlyActiveProjectData)
            {
                return true;
            }

            var options = new ProjectViewDialogFormOptions()
            {
                ShowIgnore = projectViewStatusCanBeIgnored,
                ShowCancel = true,
                ShowReload = false,
            };

            var result = CheckProjectViewValidity(options);

            switch (result)
            {
                case HasValidProjectViewResult.Invalid:
                    return false;
                case HasValidProjectViewResult.Valid:
                    // Even a valid project view blocks printing while the activity is claimed;
                    // Ignored skips that claim check.
                    return !IsActivityClaimed();
                case HasValidProjectViewResult.Ignored:
                    return true;
                default:
                    // Guards against enum values added later that this switch does not handle.
                    throw new ArgumentOutOfRangeException($"{nameof(HasValidProjectViewResult)} does not contain {result}");
            }
        }

        private bool CreateConditionGenerateOutPut()
        {
            var options = new ProjectViewDialogFormOptions()
            {
                ShowReload = false,
                ShowIgnore = false,
                ShowCancel = true,
            };

            // Ignore is not offered, so only Valid can pass; the claim lookup runs only when the
            // view is valid.
            return CheckProjectViewValidity(options) == HasValidProjectViewResult.Valid && !IsActivityClaimed();
        }

        private bool CreateConditionOpenForm(bool formRequiresProjectViewData)
        {
            if (!formRequiresProjectViewData)
            {
                return true;
            }

            var options = new ProjectViewDialogFormOptions()
            {
                ShowIgnore = true,
                ShowReload = true,
                ShowCancel = false,
            };

            var result = CheckProjectViewValidity(options);
            // With cancel hidden the user can only reload or ignore; either a valid or an ignored
            // view opens the form.
            return result == HasValidProjectViewResult.Valid || result == HasValidProjectViewResult.Ignored;

        }

        private bool CreateConditionImportExport()
        {
            var options = new ProjectViewDialogFormOptions()
            {
                ShowIgnore = true,
                ShowReload = false,
                ShowCancel = true,
            };


            var result = CheckProjectViewValidity(options);
            // Same pass rule as opening a form, but cancel is offered and reload is not.
            return result == HasValidProjectViewResult.Valid || result == HasValidProjectViewResult.Ignored;
        }

        private bool CreateConditionCalculateProjectView()
        {
            // Needs no project view check, only that the activity is not claimed.
            return !IsActivityClaimed();
        }

        #endregion
        #endregion
    }
}
