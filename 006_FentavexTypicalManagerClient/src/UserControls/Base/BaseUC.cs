using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.Interfaces;
using System;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public abstract partial class BaseUC : UserControl, IBaseUC
    {
        /// <summary>
        /// Settings no override restored, keyed by setting name, kept so GetLayoutSettingsToSave
        /// writes them back unchanged.
        /// </summary>
        private readonly Dictionary<string, byte[]> fFormLayoutSettings = new Dictionary<string, byte[]>();

        /// <summary>
        /// Parameterless construction places the control at Position.Center.
        /// </summary>
        protected BaseUC()
            : this(Position.Center)
        {    
        }

        public readonly Business.BusinessLayerServices BusinessServices = new Business.BusinessLayerServices();

        protected BaseUC(Position position)
        {
            InitializeComponent();

            Position = position;
        }

        public event OnLoadUserControl LoadUserControl;

        public event OnSaveLayout SaveLayout;

        public event OnReloadData ReloadData;

        public event EventHandler AfterRestoreLayoutSettings;

        public event EventHandler BeforeLoadUserControl;

        public event EventHandler AfterLoadUserControl;

        /// <summary>
        /// Gets the instance of a TmClientApplication.
        /// </summary>
        protected ITmClientApplicationController TmClientApplication
        {
            // Both controller properties return process-wide singletons, shared by every BaseUC.
            get { return Client.Controllers.TmClientApplicationController.Instance; }
        }

        protected IFormDialogController FormDialog
        {
            get { return Client.Controllers.FormDialogController.Instance; }
        }

        /// <summary>
        /// Gets the value of the width of the docking panel for press
        /// this UserControl, which assigns prepared to it.
        /// </summary>
        public virtual int InitialWidth { get; }

        /// <summary>
        /// Gets whether the SetLayoutSettings
        /// method has been called at least once.
        /// </summary>
        /// <remarks>
        /// This property was originally introduced to workaround
        /// a design-flaw in the GridUI component, where the
        /// SetLayoutSettings method is called for every active
        /// choice, instead of only being called whenever a new
        /// BaseUC is loaded.
        /// </remarks>
        public bool HasSetLayoutSettings
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the value of the height of the docking panel for press
        /// this UserControl, which assigns prepared to it.
        /// </summary>
        public virtual int InitialHeight { get; }

        IFormBase IBaseUC.ParentForm
        {
            // Null when there is no parent form or it does not implement IFormBase.
            get { return ParentForm as IFormBase; }
        }

        [Browsable(false)]
        public int FormTag { get; set; }

        [Browsable(false)]
        public int FunctionTag { get; set; }

        /// <summary>
        /// Gets and sets where in the DocumentManager this UserControl is located.
        /// </summary>
        public Position Position { get; set; }

        [Browsable(false)]
        public string UserSettingFormName
        {
            get
            {
                // Key that groups this control's saved settings, e.g. FormTag 3 and FunctionTag 7
                // give "3_<Position>_7".
                return string.Format("{0}_{1}_{2}", FormTag, Position, FunctionTag);
            }
        }

        /// <summary>
        /// Extracts the layout settings from the 
        /// UserControl and its child controls, if
        /// any.
        /// </summary>
        public List<LayoutSetting> GetLayoutSettingsToSave()
        {
            // Before the Load handler has run there is nothing to save, so callers receive null,
            // not an empty list.
            if (!IsLoaded)
            {
                return null;
            }

            // Overrides must return a non-null list whenever stored form settings exist, because
            // those are appended to it.
            List<LayoutSetting> settings = GetControlLayoutSettingsToSave();

            foreach (KeyValuePair<string, byte[]> settingPair in fFormLayoutSettings)
            {
                // Tagged with this.Name so RestoreLayoutSettingsSaved can match them back by
                // ControlName.
                settings.Add(new LayoutSetting(UserSettingFormName, this.Name,
                    settingPair.Key, settingPair.Value));
            }

            return settings;
        }

        /// <summary>
        /// Restore settings from the specified list.
        /// </summary>
        /// <param name="settings">A list of settings that represent the layouts.</param>
        public void RestoreLayoutSettingsSaved(List<LayoutSetting> settings)
        {
            // A null list restores nothing and raises no AfterRestoreLayoutSettings event.
            if (settings == null)
            {
                return;
            }

            if (!HasSetLayoutSettings)
            {
                foreach (LayoutSetting setting in settings)
                {
                    // Only settings the override did not restore, that belong to this control and
                    // carry data, are kept for a later save.
                    if (!RestoreLayoutSettings(setting) && setting.ControlName == this.Name && setting.HasSetting)
                    {
                        StoreFormLayoutSetting(setting.SettingName, setting.Layout);
                    }
                }

                // Only a stored layout counts as set, so a grid without one is still best-fitted.
                HasSetLayoutSettings = settings.Count > 0;
            }
            else
            {
                HasSetLayoutSettings = true;
            }

            // The event fires before the virtual hook, on every call with a non-null list.
            AfterRestoreLayoutSettings?.Invoke(this, System.EventArgs.Empty);

            OnAfterRestoreLayoutSettings(settings);
        }

        /// <summary>
        /// Override this method to do stuff when layout settings
        /// are restored.
        /// </summary>
        protected virtual void OnAfterRestoreLayoutSettings(List<LayoutSetting> layoutSettings)
        {
        }

        /// <summary>
        /// Stores a form setting with the specified name.
        /// </summary>
        /// <param name="formName">The identification name of the form setting.</param>
        /// <param name="data">The data to store.</param>
        protected internal void StoreFormLayoutSetting(string formName, byte[] data)
        {
            // A second store under the same name overwrites the first.
            fFormLayoutSettings[formName] = data;
        }

        /// <summary>
        /// Gets a setting with the specified name.
        /// </summary>
        /// <param name="formName">The identification name of the form setting.</param>
        protected internal byte[] GetFormLayoutSetting(string formName)
        {
            byte[] value;
            // An unknown name yields null rather than throwing.
            if (!fFormLayoutSettings.TryGetValue(formName, out value))
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Gets or sets whether a usercontrol is forced to always be in a modified state
        /// i.e. IsModified will always return true.
        /// </summary>
        public bool ForceIsModified { get; set; }

        /// <summary>
        /// Gets whether the user control is loaded or not.
        /// </summary>
        [Browsable(false)]
        public bool IsLoaded { get; private set; }

        public string Caption { get; set; }

        /// <summary>
        /// Restore settings from a setting from GetLayoutSettings. The implementing
        /// UserControl is responsible for identifying the setting from its setting name.
        /// If setting could not be restored use StoreFormSetting to store it for later
        /// retrieval.
        /// </summary>
        /// <param name="setting">The setting to restore.</param>
        /// <returns>True if setting was saved, false if setting could not be restored</returns>
        protected virtual bool RestoreLayoutSettings(LayoutSetting setting)
        {
            // Returning false makes every matching setting fall through to StoreFormLayoutSetting.
            return false;
        }

        /// <summary>
        /// Gets the control settings to save if any exists.
        /// </summary>
        protected virtual List<LayoutSetting> GetControlLayoutSettingsToSave()
        {
            return null;
        }

        /// <summary>
        /// Fires the SaveLayout event.
        /// </summary>
        public virtual void SaveLayoutSettings()
        {
            SaveLayout?.Invoke(GetLayoutSettingsToSave());
            // This control saves first, then nested BaseUC descendants depth-first.
            SaveLayoutBaseUcInContainerControl(this);
        }

        /// <summary>
        /// Restore last saved layout settings.
        /// </summary>
        public void RestoreLayoutSettings()
        {
            // Reruns the Load handler, so Dock is reset and all three load events are raised
            // again.
            BaseUC_Load(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the user control needs to reload data.
        /// </summary>
        public virtual void ReloadDataDb()
        {
            ReloadData?.Invoke();
        }

        private static void SaveLayoutBaseUcInContainerControl(Control containerControl)
        {
            foreach (Control control in containerControl.Controls)
            {
                if (control is BaseUC baseUserControl)
                {
                    // Nested controls raise their own SaveLayout; recursion below still descends
                    // into them.
                    baseUserControl.SaveLayout?.Invoke(baseUserControl.GetLayoutSettingsToSave());
                }

                // Recursion passes through non-BaseUC containers too, so BaseUCs inside plain
                // panels are reached.
                if (control.Controls.Count > 0)
                {
                    SaveLayoutBaseUcInContainerControl(control);
                }
            }
        }

        private void BaseUC_Load(object sender, EventArgs e)
        {
            try
            {
                // Docking is forced before the load events so handlers see the final size.
                if (this.Dock != DockStyle.Fill)
                {
                    this.Dock = System.Windows.Forms.DockStyle.Fill;
                }
                DoBeforeLoadUserControl(sender, e);

                // Handlers receive null if the sender is not an IBaseUC; RestoreLayoutSettings
                // passes this.
                LoadUserControl?.Invoke(sender as IBaseUC);
            }
            finally
            {
                // IsLoaded and AfterLoadUserControl still happen when a load handler throws; the
                // exception propagates afterwards.
                this.IsLoaded = true;

                DoAfterLoadUserControl(sender, e);
            }
        }

        private void DoBeforeLoadUserControl(object sender, EventArgs e)
        {
            BeforeLoadUserControl?.Invoke(sender, e);
        }

        private void DoAfterLoadUserControl(object sender, EventArgs e)
        {
            AfterLoadUserControl?.Invoke(sender, e);
        }

        internal string GetExportFileName()
        {
            // Collapses "&&" to "&", then replaces each run of / ? : * " > < | with one
            // underscore, e.g. "Modules && Types: A/B" becomes "Modules & Types_ A_B". A match
            // over one second throws RegexMatchTimeoutException.
            return System.Text.RegularExpressions.Regex.Replace(
                this.GetDefaultExportFileName().Replace("&&", "&"),
                "[\\/?:*\"><|]+",
                "_", RegexOptions.Compiled, TimeSpan.FromSeconds(1));
        }

        private string GetDefaultExportFileName()
        {
            switch (this.ParentForm)
            {
                // MainForm is tested first, so it gets its active page caption even if it would
                // also match the next case.
                case MainForm _: return ((MainForm)this.ParentForm).ActivePageCaption;
                case BaseRibbonForm _: return ((BaseRibbonForm)this.ParentForm).Caption;
                // Any other parent, or none, yields an empty name.
                default: return string.Empty;
            }
        }

        protected static void BeginInvoke(Control control, Action action)
        {
            // Queues the action on the control's UI thread and returns without waiting; the
            // control's handle must exist.
            control.BeginInvoke(action);
        }
    }
}
