/*
 * Drives a product configuration window by tying one form to one map controller and to a context
 * session that a subclass supplies, and lets the subclass decide through SaveChangesAndProceed
 * whether pending edits allow switching product or closing. The constructor subscribes to the map
 * controller's selection. Initialize then wires the form's events and builds the map control, so
 * it must run before the map control is used. SetProduct fetches the structure from the session,
 * updates the caption and hands the product to the map controller before the subclass hook runs.
 * Saving, from either the form's Save event or an OK close, goes through CommitAllChanges, which
 * raises ConfigurationSaved on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MoreLinq;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using CultureInfoHelper = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// TProductStructure must be a class so the null checks and default in
    /// GetProductStructureInContextSession yield null. TProductForm keeps the subclass's access to
    /// its concrete form typed.
    /// </summary>
    internal abstract class ProductConfigurationBaseController<TProductStructure, TProductForm> : ClientControllerContext,
        IProductConfigurationBaseController<TProductStructure>, IDisposable
        where TProductStructure : class, IProductStructureBase
        where TProductForm : IProductConfigurationBaseForm
    {
        /// <summary>
        /// Map controller whose selection event is subscribed in the constructor and which is
        /// disposed in Dispose(bool).
        /// </summary>
        private readonly IProductConfigurationMapBaseController fProductConfigurationMapBaseController;
        public event EventHandler Closed;
        public event EventHandler Shown;

        /// <summary>
        /// Wird ausgelöst, wenn die Produktkonfiguration gespeichert wurde.
        /// </summary>
        public event EventHandler ConfigurationSaved;

        protected TProductForm ProductConfigurationForm { get; }
        /// <summary>
        /// Null until InitConfigurationMap runs, which OnInitialize does.
        /// </summary>
        protected IProductConfigurationMapBaseUC ConfigurationMapBaseUC { get; private set; }
        /// <summary>
        /// The session-bound instance set by SetProduct, or null when no product is selected.
        /// </summary>
        protected TProductStructure ProductStructure { get; private set; }

        /// <summary>
        /// Returns true when the caller may go on; SetProduct, the explicit Close and the form's
        /// closing handler all stop or cancel when it returns false.
        /// </summary>
        public abstract bool SaveChangesAndProceed();

        void IProductConfigurationBaseController<TProductStructure>.CloseWithoutSaving()
        {
            ForcedClose();
        }

        bool IProductConfigurationBaseController<TProductStructure>.Close()
        {
            // ForcedClose always returns true, so the result equals SaveChangesAndProceed, and the
            // && short-circuits so the form stays open when that returns false.
            return SaveChangesAndProceed() && ForcedClose();
        }

        void IProductConfigurationBaseController<TProductStructure>.Initialize()
        {
            OnInitialize();
        }

        void IProductConfigurationBaseController<TProductStructure>.SetProduct(TProductStructure productStructure)
        {
            // Returning early keeps the current product and session state as they were.
            if (!SaveChangesAndProceed())
            {
                return;
            }
            ProductStructure = GetProductStructureInContextSession(productStructure);
            // When there is no product or no product Id, the caption falls back to the localized
            // NoProductExists text.
            ProductConfigurationForm?.SetConfigurationMapCaption(
                GetProductIdAsPath() ?? CultureInfoHelper.GetLocalizedString("NoProductExists"));
            // The map controller receives the session instance rather than the argument, so both
            // controllers work on the same entity.
            fProductConfigurationMapBaseController.SetProduct(ProductStructure, ContextSession);
            OnSetProduct(ProductStructure);
        }

        protected virtual string GetProductIdAsPath()
        {
            return ProductStructure?.Product?.Id;
        }

        protected virtual void OnSetProduct(IProductStructureBase productStructure)
        {
        }

        protected virtual TProductStructure GetProductStructureInContextSession(TProductStructure productStructure)
        {
            // Null stays null; otherwise the instance known to ContextSession is returned.
            return productStructure != null ? ContextSession.GetEntityInSession(productStructure) : default;
        }

        /// <summary>
        /// Supplied by the subclass; while it is null the closing handler skips all save logic.
        /// </summary>
        protected abstract IContextSession ContextSession { get; }

        protected ProductConfigurationBaseController(IProductConfigurationMapBaseController productConfigurationMapBaseController, TProductForm productConfigurationForm)
        {
            ThrowIf.ArgumentNull(productConfigurationMapBaseController, nameof(IProductConfigurationMapBaseController));
            ThrowIf.ArgumentNull(productConfigurationForm, nameof(IProductConfigurationBaseForm));

            fProductConfigurationMapBaseController = productConfigurationMapBaseController;
            // Subscribed here rather than in Initialize, so selection changes reach
            // OnSelectedConfigurationElementsChanged from construction on.
            fProductConfigurationMapBaseController.SelectedItemsChanged += ProductConfigurationMapBaseControllerSelectedItemsChanged;
            ProductConfigurationForm = productConfigurationForm;
        }

        /// <summary>
        /// Wires the form events and creates the map before a subclass adds its controls.
        /// </summary>
        protected virtual void OnInitialize()
        {
            RegisterEvents();
            InitConfigurationMap();
        }

        /// <summary>
        /// Each call adds the handlers again, so Initialize should run once per controller.
        /// </summary>
        private void RegisterEvents()
        {
            ProductConfigurationForm.Closing += ProductConfigurationFormOnClosing;
            ProductConfigurationForm.Closed += ProductConfigurationFormOnClosed;
            ProductConfigurationForm.Shown += ProductConfigurationFormOnShown;
            ProductConfigurationForm.Save += ProductConfigurationFormSave;
        }

        protected void InitConfigurationMap()
        {
            ConfigurationMapBaseUC = fProductConfigurationMapBaseController.CreateMapConfigurator();
            // Fill docking lets the map occupy whatever container the subclass places it in.
            ConfigurationMapBaseUC.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        void IProductConfigurationBaseController<TProductStructure>.BringToFront()
        {
            ProductConfigurationForm.DoBringToFront();
        }

        void IProductConfigurationBaseController<TProductStructure>.Show()
        {
            ProductConfigurationForm.Show();
        }

        void IProductConfigurationBaseController<TProductStructure>.ShowDialog()
        {
            ProductConfigurationForm.ShowDialog();
        }

        bool IProductConfigurationBaseController<TProductStructure>.IsEqualToCurrentProduct(TProductStructure productStructure)
        {
            // Matches on runtime type and GlobalId. Two nulls compare equal, so passing null while
            // no product is set returns true, while null against a set product returns false.
            return productStructure?.GetType() == ProductStructure?.GetType() &&
                   productStructure?.GlobalId == ProductStructure?.GlobalId;
        }

        private bool ForcedClose()
        {
            // The form is told this close is forced; the return value exists only so Close can
            // chain it with &&.
            ProductConfigurationForm.Close(ClosingType.Forced);
            return true;
        }

        private void ProductConfigurationFormOnShown(object sender, EventArgs e)
        {
            // The form stays the sender, not this controller.
            Shown?.Invoke(sender, e);
        }

        private void ProductConfigurationFormOnClosed(object sender, EventArgs e)
        {
            Closed?.Invoke(sender, e);
        }

        private void ProductConfigurationFormSave(object sender, EventArgs e)
        {
            // Commits at once, without consulting SaveChangesAndProceed.
            CommitAllChanges();
        }

        private void ProductConfigurationMapBaseControllerSelectedItemsChanged(object sender, ItemsEventArgs<IProductConfigurationElement> e)
        {
            OnSelectedConfigurationElementsChanged(e.Items);
        }

        protected virtual void OnSelectedConfigurationElementsChanged(IEnumerable<IProductConfigurationElement> configurationElements)
        {
        }

        private void ProductConfigurationFormOnClosing(object sender, CancelEventArgs e)
        {
            // Closing is left alone when the sender is not a configuration form or no session
            // exists.
            if (!(sender is IProductConfigurationBaseForm closedForm) || ContextSession == null)
            {
                return;
            }
            // OK commits without asking, while None and Cancel ask SaveChangesAndProceed and
            // cancel the close on false; any other DialogResult passes through unchanged.
            switch (closedForm.DialogResult)
            {
                case System.Windows.Forms.DialogResult.OK:
                    CommitAllChanges();
                    break;
                case System.Windows.Forms.DialogResult.None:
                    if (!SaveChangesAndProceed())
                    {
                        e.Cancel = true;
                    }
                    break;
                case System.Windows.Forms.DialogResult.Cancel:
                    if (!SaveChangesAndProceed())
                    {
                        e.Cancel = true;
                    }
                    break;
            }
            // The hook runs on every path past the guard, including when e.Cancel was just set, so
            // overrides need to check it.
            OnClosing(e);
        }

        protected void CommitAllChanges()
        {
            // Parent for the progress dialog: the form itself if it is a WinForms Form, otherwise
            // the application's main form.
            var parentForm = ProductConfigurationForm as System.Windows.Forms.Form ?? TmClientApplication.FormController.MainForm;
            DialogProgress.ShowForm(parentForm, WaitAction.ComponentCatalog_Save);
            try
            {
                ContextSession.CommitAllChanges();
                // Raised only when the commit returns normally; if it throws, the event is
                // skipped, but finally still closes the progress dialog.
                ConfigurationSaved?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        protected virtual void CancelAllChanges()
        {
            ContextSession.CancelAllChanges();
        }

        protected virtual void OnClosing(CancelEventArgs e)
        { }

        protected void AddControl(IBaseUC userControl) => ProductConfigurationForm.AddUserControl(userControl);

        /// <summary>
        /// The setting under which the structure screens find the product to reopen.
        /// </summary>
        protected string GetUserSettingsKey() => typeof(IHardwareProduct).IsAssignableFrom(typeof(TProductStructure))
            ? App.SettingKeys.SelectedHardwareProductProductConfiguration
            : App.SettingKeys.SelectedProjectStructureProductConfiguration;

        /// <summary>
        /// No screen of this program opens a configuration from a build order.
        /// </summary>
        protected bool IsProductConfigurationFromBuildOrderActiveFormTag => false;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The map controller is disposed whatever the disposing flag.
            fProductConfigurationMapBaseController?.Dispose();
        }
    }
}
