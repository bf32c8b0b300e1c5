/*
 * Handles the manager-level menu entries: two permissions open the company standard form through
 * CompanyStandardController. The two entries differ only in their function, name and the flag
 * passed to SetConfiguration. Both subscribe the base class's caption refresh to the controller's
 * SelectCompanyStandard event.
 */
using System;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers.MenuControl
{
    internal class ManagerMenuItemExecutor : MenuItemExecutor
    {
        public ManagerMenuItemExecutor()
        {
        }

        public override Interface.BusinessLayer.Enum.ApplicationLevel ApplicationLevel =>
            Interface.BusinessLayer.Enum.ApplicationLevel.Manager;

        /// <summary>
        /// Any other permission returns false before any property is set, leaving the entry to
        /// another executor.
        /// </summary>
        protected override bool IsHandled()
        {
            switch (Permission)
            {
                case UserPermission.CompanyStandard:
                {
                    Function = TmFunctions.Manager_Maintenance_CompanyStandard;
                    Name = "Company standard";
                    FormControllerCreator = CreateCompanyStandard;
                    break;
                }
                case UserPermission.SelectCompany:
                {
                    Function = TmFunctions.Manager_Select_CompanyStandard;
                    Name = "Select company standard";
                    FormControllerCreator = CreateSelectCompanyStandard;
                    break;
                }
                default:
                    return false;
            }

            return true;
        }

        private IFormPresenter CreateCompanyStandard()
        {
            var controller = new CompanyStandardController();
            // The maintenance entry passes true here; the selection entry below passes false to
            // the same controller type.
            controller.SetConfiguration(true);
            // Selecting a company standard refreshes the application caption; this needs
            // Initialize to have supplied the presenter controller.
            controller.SelectCompanyStandard += this.RefreshApplicationCaption;
            return controller;
        }

        private IFormPresenter CreateSelectCompanyStandard()
        {
            var controller = new CompanyStandardController();
            controller.SetConfiguration(false);
            controller.SelectCompanyStandard += this.RefreshApplicationCaption;
            return controller;
        }
    }
}
