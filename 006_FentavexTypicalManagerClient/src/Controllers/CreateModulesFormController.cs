using System.Collections.Generic;
using System.Linq;
namespace Fentavex.TypicalManager.Client.Controllers
{
    using BusinessLayer.BusinessObjects;
    using BusinessLayer.DataTransferObjects;
    using Controllers;
    using Common.UI.Events;
    using static Common.UI.GuiSupport;
    using Interface.BusinessLayer.BusinessObject;
    using Interface.Enum;
    using Interfaces;
    using Utils;

    /// <summary>Controller for the <see cref="ICreateModulesForm" />.</summary>
    public partial class CreateModulesFormController
            : BaseController, ICreateModulesFormController
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="CreateModulesFormController" /> class.
        /// </summary>
        /// <param name="valueSetService">The value set service.</param>
        public CreateModulesFormController(IValueSetService valueSetService) : base(GuiView.ArticleNaming)
        {
            ValueSetService = valueSetService.AssertConstructorParameter(nameof(valueSetService));
        }

        #endregion
        #region Interface Method Implementation

        /// <summary>
        /// Shows the form.
        /// </summary>
        /// <param name="templateTypes">The template types.</param>
        /// <param name="typicals">The typicals.</param>
        /// <param name="modulePermission">The module permission.</param>
        /// <param name="documentLocations">The define dialog document locations.</param>
        /// <see cref="ICreateModulesFormController.ShowForm" />
        void ICreateModulesFormController.ShowForm(IEnumerable<ITemplateTypeBase> templateTypes, List<ITypicalBase> typicals,
                                                   ModulePermission modulePermission, Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>> documentLocations)
        {
            // Nothing is shown for a null or empty list, because the value sets are looked up from
            // the first typical's company standard.
            if (typicals == null || !typicals.Any())
            {
                return;
            }

            //Fill the valuesets
            using (CreateModulesForm =
                    FormBuilder.BuildCreateModulesForm(this.GetAllValueSets(typicals.First().CompanyStandard), templateTypes,
                                                       typicals, modulePermission, documentLocations))
            {
                // The handler is attached to each newly built form. That form is disposed when the
                // using block ends, after the modal dialog has closed.
                CreateModulesForm.ButtonCreateClicked += this.CreateModulesFormButtonCreateClicked;
                CreateModulesForm.ShowDialog();
            }
        }

        /// <see cref="ICreateModulesFormController.IsModuleValid" />
        bool ICreateModulesFormController.IsModuleValid(List<IModuleBase> modules)
        {
            // A null or empty list counts as valid.
            if (modules == null || !modules.Any())
            {
                return true;
            }

            // Only the first module is validated, and its name, group and subgroup errors stand
            // for the whole list. The cast requires every item to be a ModuleBase.
            var module = (ModuleBase)modules.First();

            // create a new dictionary, manage the errors that will be set in the GuiView
            var propertyErrors = new Dictionary<string, string>();
            var noNameValidation = module.GetValidation(nameof(module.Name));
            if (noNameValidation != null)
            {
                propertyErrors.Add(nameof(module.Name), noNameValidation.Message);
            }

            var noGroupValidation = module.GetValidation(nameof(module.Group));
            if (noGroupValidation != null)
            {
                propertyErrors.Add(nameof(module.Group), noGroupValidation.Message);
            }

            var noSubGroupValidation = module.GetValidation(nameof(module.SubGroup));
            if (noSubGroupValidation != null)
            {
                propertyErrors.Add(nameof(module.SubGroup), noSubGroupValidation.Message);
            }

            // If there is any error, every module in the list is removed and the errors are sent
            // to the form, so a false result leaves no modules behind.
            if (propertyErrors.Any())
            {
                foreach (var item in modules)
                {
                    ((ModuleBase)item).Remove();
                    SetPropertyErrors(propertyErrors);
                }
            }

            return propertyErrors.Count == 0;
        }

        void ICreateModulesFormController.CloseForm()
        {
            // This relies on the form built in ShowForm, and it is only useful while that dialog
            // is still open.
            CreateModulesForm.Close();
        }

        #endregion
        #region Other Events

        /// <summary>
        ///   Occurs when user clicks the create button on the form.
        /// </summary>
        /// <see cref="ICreateModulesFormController.OnCreateModule" />
        public event ItemEventHandler<ModuleBaseDto> OnCreateModule;

        #endregion

        #region Methods

        /// <summary>
        /// Copy the <paramref name="propertyErrors"/> to the gui.
        /// </summary>
        /// <param name="propertyErrors">The property errors.</param>
        private void SetPropertyErrors(Dictionary<string, string> propertyErrors)
        {
            CreateModulesForm.SetPropertyErrors(propertyErrors);
        }

        /// <summary>
        /// Gets all valueSets.
        /// </summary>
        /// <param name="companyStandard">The company standard</param>
        /// <returns>The value sets.</returns>
        private IEnumerable<IValueSet> GetAllValueSets(ICompanyStandard companyStandard)
        {
            return ValueSetService.GetAllValueSetWithMaskType(companyStandard, BusinessServices.Data.CurrentSession, false);
        }

        /// <summary>
        /// Handles the ButtonCreateClicked event of the createModulesForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemEventArgs{TItem}" /> instance containing the event data.</param>
        private void CreateModulesFormButtonCreateClicked(object sender, ItemEventArgs<ModuleBaseDto> e)
        {
            // The form's create request is relayed with the same sender and data. Nothing happens
            // if no one has subscribed.
            this.OnCreateModule?.Invoke(sender, e);
        }

        #endregion
    }
}
