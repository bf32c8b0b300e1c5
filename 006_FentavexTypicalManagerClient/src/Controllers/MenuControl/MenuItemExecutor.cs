/*
 * Base class for menu executors that decide whether they handle a menu permission and then build
 * the matching form controller. The public IsHandled stores the permission and selected item, then
 * lets the subclass fill Function, Name, FormControllerCreator and the Requires flags. Initialize
 * supplies the main form and the presenter controller used by the caption and status bar helpers.
 * Create must follow a successful IsHandled. It builds FormController, which Controller and
 * ProjectViewConsumer expose as other interfaces. ProjectView is resolved lazily, and only for
 * executors that need project view data.
 */
using System;
using DevExpress.Utils;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;

namespace Fentavex.TypicalManager.Client.Controllers.MenuControl
{
    public abstract class MenuItemExecutor
    {
        public abstract Interface.BusinessLayer.Enum.ApplicationLevel ApplicationLevel { get; }
        private IProjectViewController fProjectView;

        protected abstract bool IsHandled();

        protected MenuItemExecutor()
        {
        }

        public bool IsHandled(UserPermission permission, IFentavexBase selectedItem)
        {
            // Stored before the abstract overload runs, because subclasses switch on Permission
            // and may read SelectedItem.
            Permission = permission;
            SelectedItem = selectedItem;
            return IsHandled();
        }

        /// <summary>
        /// A cast rather than an "as", so it throws when the created form controller does not
        /// implement IController. It is null before Create has run.
        /// </summary>
        public IController Controller => (IController) FormController;

        public IProjectViewControlConsumer ProjectViewConsumer
        {
            // Null when the executor needs no project view data or the controller is not a
            // consumer.
            get { return RequiresProjectViewData ? FormController as IProjectViewControlConsumer : null; }
        }

        public IFormPresenter FormController { get; private set; }
        protected TmFunctions Function { get; set; }

        public UserPermission Permission { get; private set; }

        public bool RequiresCompanyStandardData { get; protected set; }

        public bool RequiresLanguageData { get; protected set; }

        public bool RequiresProjectData { get; protected set; }

        public bool RequiresProjectViewData { get; protected set; }

        public bool IsValidProjectViewDataRecommended { get; protected set; }

        public bool UseAttributeValueCacheOnBuild { get; protected set; }

        public Func<bool> PreCondition { get; protected set; }

        public string Name { get; protected set; }

        public event NextFormHandler ShowNextForm;

        public void Initialize(IMainForm mainForm, IFormPresenterController presenterController)
        {
            Guard.ArgumentNotNull(mainForm, nameof(IMainForm));
            Guard.ArgumentNotNull(presenterController, nameof(IFormPresenterController));
            MainForm = mainForm;
            Form = presenterController;
        }

        public void Create()
        {
            // The team-work service is told about the project-view requirement before the
            // controller is built. The controller comes from the creator chosen in IsHandled and
            // is tagged with the numeric value of Function.
            ServiceLocator.Resolve<IGuiTeamWorkService>()
                .SetUseConfigurationResultForIsSelected(RequiresProjectViewData);
            FormController = FormControllerCreator();
            Controller.FormTag = (int) Function;
        }

        public IProjectViewController ProjectView
        {
            get
            {
                // Resolved once and reused; it stays null while RequiresProjectViewData is false.
                if (fProjectView == null && RequiresProjectViewData)
                {
                    fProjectView = CreateProjectViewControl();
                }

                return fProjectView;
            }
        }

        public bool IsAllowedToContinue()
        {
            var processController = ServiceLocator.Resolve<IProcessController>();
            // The open-form condition is set before the synchronization process check, so the
            // check sees whether project view data is involved.
            processController.SetConditionOpenForm(RequiresProjectViewData);
            return
                processController.IsAllowedToContinue(Processes.Application_MenuSelection_Synchronization);
        }

        protected IFentavexBase SelectedItem { get; private set; }

        private IMainForm MainForm { get; set; }

        private IFormPresenterController Form { get; set; }

        protected Type NextForm { get; set; }

        protected Func<IFormPresenter> FormControllerCreator { get; set; }

        protected void InitiateNextForm(IFentavexBase reference)
        {
            // Raises ShowNextForm with the form type a subclass put in NextForm; nothing happens
            // without subscribers.
            ShowNextForm?.Invoke(NextForm, reference);
        }

        protected void RefreshApplicationCaption()
        {
            // Relies on Initialize having set Form.
            Form.RefreshApplicationCaption();
        }

        protected void UpdateStatusBar()
        {
            MainForm.SetStatusBar();
        }

        private static IProjectViewController CreateProjectViewControl()
        {
            return ServiceLocator.Resolve<IProjectViewController>();
        }
    }
}
