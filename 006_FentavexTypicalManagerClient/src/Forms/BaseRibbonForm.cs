/*
 * Base ribbon window that stores its own layout, and the layouts of nested BaseUC user controls,
 * through the user-setting business service. The constructor that takes a TmForms value wires
 * Load, FormClosing and KeyDown. On load, it restores the form layout once and then walks the
 * control tree to give each BaseUC its stored settings. On closing, it writes the form layout and
 * the BaseUC layouts in one isolated unit of work, then detaches persistent user controls. Setting
 * keys are built from the form Name, the TmForms value and, for user controls, their position,
 * function tag and an optional suffix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.FormShadow;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using Ninject;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Appearance;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;


namespace Fentavex.TypicalManager.Client.Forms
{
	public class BaseRibbonForm : RibbonForm
	{
		/// <summary>
		/// False unless SetForm received a value other than TmForms.None_DontSave; it gates both
		/// restoring on Load and saving on closing.
		/// </summary>
		private bool fNeedToSaveRestoreLayout;
		/// <summary>
		/// Set after the first RestoreLayout so later restores do nothing;
		/// ForceRestoreLayoutSettings clears it.
		/// </summary>
		private bool fLayoutRestored;
		private FormWindowState fLastState;
		private IUserControlHelper fUserControlHelper;
		private IContainer components;

		public readonly BusinessLayerServices BusinessServices = new BusinessLayerServices();

		/// <summary>
		/// When false, only the form's own layout is saved and restored, and nested BaseUC controls
		/// are left untouched.
		/// </summary>
		public bool SaveRestoreBaseUC { get; set; } = true;

		/// <summary>
		/// Wires no event handlers and leaves the layout flag false, so forms built this way
		/// neither store their layout nor respond to F1.
		/// </summary>
		public BaseRibbonForm()
		{
			Initialize();
			InitializeComponent();
		}

		/// <summary>
		/// Designer setup runs first so that Name exists before the layout flag is set and the
		/// handlers are wired; KeyPreview lets the form see F1 before a focused child control does.
		/// </summary>
		public BaseRibbonForm(TmForms form)
		{
			InitializeComponent();
			SetForm(form);
			KeyPreview = true;
			KeyDown += BaseRibbonForm_KeyDown;
			Load += Form_Load;
			FormClosing += Form_Closing;
			Initialize();
		}

		protected TmForms TypicalManagerForm { get; private set; }

		protected ITmClientApplicationController TmClientApplication
		{
			get { return TmClientApplicationController.Instance; }
		}

		protected Common.UI.Interfaces.IFormDialogController FormDialog
		{
			get { return FormDialogController.Instance; }
		}

		private IUserControlHelper UserControlHelper
		{
			// Resolved from the service locator on first use and then cached for the life of the
			// form.
			get
			{
				return fUserControlHelper
					?? (fUserControlHelper = ServiceLocator.Get<IUserControlHelper>());
			}
		}

		protected void SetForm(TmForms form)
		{
			TypicalManagerForm = form;
			fNeedToSaveRestoreLayout = form != TmForms.None_DontSave;
		}

		public string UserSettingsSuffixName { get; set; }

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		protected string UserSettingBaseFormName
		{
			// Combines the form name with the numeric TmForms value; for example, Name "OrderForm"
			// with value 7 gives "OrderForm_7", which is the base of every settings key.
			get { return $"{Name}_{(int)TypicalManagerForm}"; }
		}

		private void Initialize()
		{
			fLastState = WindowState;
			BackColor = Color.Empty;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			FormBorderEffect = FormBorderEffect.Shadow;
		}

		protected override FormShadow CreateFormShadow()
		{
			var shadow = base.CreateFormShadow();
			// Applied to each shadow the base creates; OnShown switches the border effect to
			// shadow once the form is visible.
			shadow.Opacity = 120;
			return shadow;
		}

		private void Form_Load(object sender, EventArgs e)
		{
			// Forms marked None_DontSave return here untouched; otherwise the form layout is
			// restored before the nested user controls get theirs.
			if (!fNeedToSaveRestoreLayout)
			{
				return;
			}

			RestoreLayoutSettings();
			if (SaveRestoreBaseUC)
			{
				LoadLayoutBaseUcInFormControl(Controls);
			}
		}
	
		/// <summary>
		/// Only the children of each top-level control are examined; the top-level controls
		/// themselves are not tested for BaseUC, and the save walk has the same shape.
		/// </summary>
		private void LoadLayoutBaseUcInFormControl(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				LoadLayoutBaseUcInFormControl(control);
			}
		}

		/// <summary>
		/// Recurses depth first, so a BaseUC that contains controls is restored first and then
		/// searched for further BaseUC children.
		/// </summary>
		private void LoadLayoutBaseUcInFormControl(Control containerControl)
		{
			foreach (Control control in containerControl.Controls)
			{
				var ucControl = control as BaseUC;
				if (ucControl != null)
				{
					ucControl.RestoreLayoutSettingsSaved(GetUserLayoutSettings(ucControl));
				}
				if (control.Controls.Count > 0)
				{
					LoadLayoutBaseUcInFormControl(control);
				}
			}
		}
		/// <summary>
		/// Looks settings up by the control Name and its function id, with the first two filters
		/// null, and copies each record into a LayoutSetting; when nothing is stored, an empty list
		/// is passed on.
		/// </summary>
		private List<LayoutSetting> GetUserLayoutSettings(BaseUC userControl)
		{
			List<LayoutSetting> layoutSettings = new List<LayoutSetting>();
			foreach (var item in BusinessServices.UserSetting.GetSettings(null, null, userControl.Name, GetRibbonFormFunctionId(userControl)))
			{
				layoutSettings.Add(new LayoutSetting(item.Form, item.Control, item.Name, item.Settings));
			}
			return layoutSettings;
		}

        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // All writes share one isolated unit of work and are committed together once both the
            // form and user-control layouts have been collected.
            if (fNeedToSaveRestoreLayout)
            {
                using (var session = BusinessServices.Data.CreateIsolatedUnitOfWork())
                {
                    BusinessServices.UserSetting.SetSetting(Name + "LayoutSettings", UserSettingBaseFormName,
                        GetLayoutSettings(), session);
                    if (SaveRestoreBaseUC)
                    {
                        SaveLayoutBaseUcInFormControl(session, Controls);
                    }

                    BusinessServices.Data.CommitIsolatedChanges(session, false);
                }
            }

			// Runs even when layout is not saved, and only after the save walk, so persistent user
			// controls are still in the tree while their layouts are read.
			UserControlHelper.RemovePersistentUserControlFromParent(Controls);
		}

		private void SaveLayoutBaseUcInFormControl(DevExpress.Xpo.Session session, Control.ControlCollection controls)
		{
			foreach (Control control in controls.Cast<Control>())
			{
				SaveLayoutBaseUcInFormControl(session, control);
			}
		}

		private void SaveLayoutBaseUcInFormControl(DevExpress.Xpo.Session session, Control containerControl)
		{
			foreach (Control control in containerControl.Controls)
			{
				var ucControl = control as BaseUC;
				if (ucControl != null)
				{
					SetUserLayoutSettings(session, ucControl);
				}
				if (control.Controls.Count > 0)
				{
					SaveLayoutBaseUcInFormControl(session, control);
				}
			}
		}

		private void SetUserLayoutSettings(DevExpress.Xpo.Session session, BaseUC uc)
		{
			var layoutSettings = uc.GetLayoutSettingsToSave();
			// A null or empty result writes nothing; otherwise only entries whose HasSetting is
			// true are stored.
			if (layoutSettings == null || !layoutSettings.Any())
			{
				return;
			}

			foreach (var setting in layoutSettings.Where(setting => setting.HasSetting))
			{
				BusinessServices.UserSetting.SetSetting(setting.SettingName, setting.Layout,
                    setting.ControlName, GetRibbonFormFunctionId(uc), session);
			}
        }

       /// <summary>
       /// Builds the per-control key from the base form name, Position and FunctionTag, plus the
       /// suffix when it is not blank. For example, "OrderForm_7" with position 2 and tag "Edit"
       /// gives "OrderForm_7_2_Edit", and suffix "Copy" gives "OrderForm_7_2_Edit_Copy"; a suffix
       /// of only whitespace counts as none.
       /// </summary>
       private string GetRibbonFormFunctionId(BaseUC uc)
       {
            if (string.IsNullOrWhiteSpace(UserSettingsSuffixName))
            {
                return string.Format("{0}_{1}_{2}", UserSettingBaseFormName, uc.Position, uc.FunctionTag);
            }

            return string.Format("{0}_{1}_{2}_{3}", UserSettingBaseFormName, uc.Position, uc.FunctionTag, UserSettingsSuffixName);
       }

        private void BaseRibbonForm_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens help for the application's active form tag, with this form as owner.
            if (e.KeyCode == Keys.F1)
                TmClientApplication.HelpController.ShowHelpContent(
                TmClientApplication.FormController.ActiveFormTag, this);
        }

		public void RestoreLayoutSettings()
		{
			// Uses the same key pair that Form_Closing writes; when nothing is stored, the
			// SetDefaultUserSettings hook runs instead of any restore.
			var layout = BusinessServices.UserSetting.GetSetting(Name + "LayoutSettings",
				UserSettingBaseFormName);
			if (layout == null)
			{
				SetDefaultUserSettings();
				return;
			}

			RestoreLayoutSettings(layout);
		}

		protected virtual void SetDefaultUserSettings()
		{
		}

		// Diese Methode wird im Form_Load() Event aufgerufen, um die Oberfläche wieder herzustellen.
		// Eine Überschreibung dieser Methode sollte grundsätzlich die im Layout gefundenen Properties der
		// Oberfläche speichern und danach die Basismethode aufrufen, damit der Default-Stand wieder hergestellt wird. 
		// Gegebenenfalls Oberflächenelemente explizit neu initialisieren.

		public virtual void RestoreLayoutSettings(Common.UI.FormLayoutSettings uiStateOfFormLayoutSettings)
		{
			RestoreLayout(uiStateOfFormLayoutSettings);
		}

		/// <summary>
		/// Clears the once-only guard so a new layout is applied even after the form was already
		/// restored.
		/// </summary>
		public virtual void ForceRestoreLayoutSettings(Common.UI.FormLayoutSettings uiStateOfFormLayoutSettings)
		{
			fLayoutRestored = false;
			RestoreLayout(uiStateOfFormLayoutSettings);
		}

		private void RestoreLayout(Common.UI.FormLayoutSettings uiStateOfFormLayoutSettings)
		{
			// Restoring does nothing after the first success until ForceRestoreLayoutSettings
			// resets the flag.
			if (fLayoutRestored)
			{
				return;
			}
			Common.UI.GuiSupport.RestoreFormLayoutSettings(uiStateOfFormLayoutSettings, this);
			fLayoutRestored = true;
		}

		protected void RestoreLayoutSettings(Common.UI.FormLayoutSettings formLayout, DockManager dockManager)
		{
			if (formLayout == null || dockManager == null)
			{
				return;
			}

			// The guard may skip the form part, but the dock layout below is still applied
			// whenever bytes are present.
			RestoreLayout(formLayout);
			if (formLayout.DockManagerLayout == null)
			{
				return;
			}

			// EndUpdate sits in finally so the dock manager leaves update mode even if the stream
			// cannot be restored.
			try
			{
				dockManager.BeginUpdate();
				using (var memStream = new MemoryStream(formLayout.DockManagerLayout))
				{
					dockManager.RestoreLayoutFromStream(memStream);
				}
			}
			finally
			{
				dockManager.EndUpdate();
			}
		}

		// Diese Methode enthält Code, um die Oberflächenwerte auszulesen und
		// in der Datenbank (bzw. in einem UiStateOfFormLayoutSettings-Objekt gespeichert wird.

		public virtual Common.UI.FormLayoutSettings GetLayoutSettings()
		{
			return GetLayout();
		}

		private Common.UI.FormLayoutSettings GetLayout()
		{
			return Common.UI.GuiSupport.GetFormLayoutSettings(this);
		}

		/// <summary>
		/// Serializes the dock manager into DockManagerLayout as bytes, the form the matching
		/// restore overload reads back; without a dock manager, only the form layout is returned.
		/// </summary>
		protected Common.UI.FormLayoutSettings GetLayoutSettings(DockManager dockManager)
		{
			var formLayout = GetLayout();
			if (dockManager == null)
			{
				return formLayout;
			}

			using (var memStream = new MemoryStream())
			{
				dockManager.SaveLayoutToStream(memStream);
				formLayout.DockManagerLayout = memStream.ToArray();
			}

			return formLayout;
		}

		protected override void OnClientSizeChanged(EventArgs e)
		{
			// Form raises no dedicated WindowState event, so each client-size change compares
			// against the stored state; the hook receives the old value before it is overwritten.
			if (WindowState != fLastState)
			{
				OnWindowStateChanged(fLastState, WindowState);
				fLastState = WindowState;
			}

			base.OnClientSizeChanged(e);
		}

		protected bool IsWindowMinimized => WindowState == FormWindowState.Minimized;

		/// <summary>
		/// Empty hook for subclasses, called with the previous and the new state when a client-size
		/// change reveals a different WindowState.
		/// </summary>
		protected virtual void OnWindowStateChanged(FormWindowState oldState, FormWindowState state)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BaseRibbonForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(290, 295);
			this.Name = "BaseRibbonForm";
			this.Text = "BaseRibbonForm";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
