using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Exceptions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Connector.BeeFinity.Connector;
using Fentavex.TypicalManager.DevExpressComponent.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;
using Workspace = DevExpress.Diagram.Core.Workspace;
using Captions = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// Base for screen controllers. The licence is checked when the object is built, and the grid
	/// and tree controls are wired to the overridable Do* handlers declared here.
	/// </summary>
	public abstract class BaseController : ClientControllerContext, IController, IDisposable
	{

		/// <summary>
		/// Every constructor runs through this one, so no controller is ever created while the
		/// licence check fails.
		/// </summary>
		protected BaseController(Common.UI.GuiSupport.GuiView view = GuiView.List)
		{
			GuiView = view;
			ValidateLicense();
		} 

		/// <summary>
		/// Chains to the list-view constructor first, so the licence is checked before FormTag is
		/// set.
		/// </summary>
		protected BaseController(TmFunctions function) : this(GuiView.List)
		{
			FormTag = (int) function;
		}

		public event OnViewInfoChanged OnViewInfoChanged;

		public GuiView GuiView { get; protected set; }

		public int FormTag { get; set; }

		/// <summary>
		/// Stored as FormTag's integer, so any TmFunctions value round-trips through the cast.
		/// </summary>
		public TmFunctions TmFunction
		{
			get => (TmFunctions) FormTag;
			set => FormTag = (int) value;
		}

		protected int FunctionId { get; set; }

		private void ValidateLicense()
		{
			// A null result counts as valid; only a critical result stops construction.
			var result = LicenseManager.ValidateLicense();
			if (result != null && result.IsCritical)
				throw new LicenseException(Captions.License_InValid);
		}

		bool IController.OnNavigating()
		{
			return OnNavigating();
		}

		void IController.AfterReloadActiveData() => AfterReloadActiveData();

		protected virtual bool OnNavigating()
		{ 
			return true;
		}

		protected virtual void AfterReloadActiveData() { }

		/// <summary>
		/// Subscribes without unsubscribing, so calling it twice for the same control runs every
		/// handler twice.
		/// </summary>
		protected void SetDelegates(IBaseGridUC baseGridUC)
		{
			SetBaseDelegates(baseGridUC);
			baseGridUC.OnNewObjectAdded += DoOnNewObjectAdded;
			baseGridUC.CopyRecord += DoCopy;
			baseGridUC.DeleteRecord += DoDelete;
			baseGridUC.BeforeDelete += BeforeDelete;
			baseGridUC.FocusedRowChanged += DoOnChanged;
			baseGridUC.SetRecordLink += DoSetLink;
			baseGridUC.OnNewSequenceObjectEventHandler += DoOnSequenceObjectAdded;
			baseGridUC.AcceptRecords += DoAcceptsObjects;
			baseGridUC.OnAllowDelete += DoAllowDelete;
			baseGridUC.OnAllowCopy += DoAllowCopy;
			baseGridUC.OnBeforeAddNewRow += DoOnBeforeAddNewRow;
			baseGridUC.OnBeforeCopiedRow += DoOnBeforeCopiedRow;
			baseGridUC.ReloadData += DoReloadData;
		}

		/// <summary>
		/// Unlike the grid, the tree raises OnAfterDeleteRecord to both AfterDelete and
		/// DoAfterDeleteRecord, in that order, and has no BeforeDelete hook.
		/// </summary>
		protected virtual void SetDelegates(IBaseTreeViewUC baseTreeViewUC)
		{
			SetBaseDelegates(baseTreeViewUC);
			baseTreeViewUC.OnNewObjectAdded += DoOnNewObjectAdded;
			baseTreeViewUC.CopyRecord += DoCopy;
			baseTreeViewUC.DeleteRecord += DoDelete;
			baseTreeViewUC.OnAfterDeleteRecord += AfterDelete;
			baseTreeViewUC.RowChanged += DoOnChanged;
			baseTreeViewUC.SetRecordLink += DoSetLink;
			baseTreeViewUC.OnNewSequenceObjectEventHandler += DoOnSequenceObjectAdded;
			baseTreeViewUC.AcceptRecords += DoAcceptsObjects;
			baseTreeViewUC.OnAllowDelete += DoAllowDelete;
			baseTreeViewUC.OnAllowCopy += DoAllowCopy;
			baseTreeViewUC.OnAfterDeleteRecord += DoAfterDeleteRecord;
			baseTreeViewUC.ReloadData += DoReloadData;
		}

		protected void SetDelegates(IBaseDBTreeListUC baseDbTreeListUC)
		{
			SetBaseDelegates(baseDbTreeListUC);
			baseDbTreeListUC.ReloadData += DoReloadData;
		}

		protected void SetBaseDelegates(IBaseUC baseUC)
		{
			// Only editable controls raise SaveAllRecords, so read-only controls have no save-all
			// wiring.
			if (baseUC is IEditableBaseUC editableBaseUC) editableBaseUC.SaveAllRecords += DoSaveAll;
			baseUC.LoadUserControl += DoOnLoadUserControl;
			baseUC.SaveLayout += DoSaveLayout;
		}

		private void DoOnSequenceObjectAdded(object sender, NewSequenceObjectEventArgs e)
		{
			DoAddSequenceBase(e.NewObject as IFentavexBase, e.SequenceNumber);
		}

		public virtual void DoAddSequenceBase(IFentavexBase fentavexObject, int sequenceTargetNumber)
		{
		}

		public void DoOnNewObjectAdded(object sender, NewObjectEventArgs e)
		{
			DoAddBase(e.NewObject as IFentavexBase);
		}

		public virtual void DoAddBase(IFentavexBase fentavexObject)
		{
		}

		protected virtual bool DoOnBeforeCopiedRow()
		{
			return true;
		}

		protected virtual void DoOnBeforeAddNewRow(object sender, System.ComponentModel.CancelEventArgs e)
		{ }

		protected virtual void DoAfterDeleteRecord(object sender, AfterDeleteRecoredEventArgs e)
		{ }

		/// <summary>
		/// Commits through the shared data service, so all pending changes are written, not just
		/// this screen's.
		/// </summary>
		public virtual void DoSaveAll()
		{
			BusinessServices.Data.CommitAll();
		}

		private void DoSaveAll(object sender, EventArgs e)
		{
			DoSaveAll();
		}


		public virtual void DoDelete(object sender, DoDeleteEventArgs e)
		{
			// By default the control's standard delete is left to run; overrides can turn it off.
			e.StandardDeleteAction = true;

		}

		protected virtual bool BeforeDelete(List<IFentavexBase> entities, object sourceRow)
		{
			return true;
		}

		protected virtual void AfterDelete(object sender, AfterDeleteRecoredEventArgs e)
		{ }

		public virtual void DoCopy(IFentavexBase source, IFentavexBase destination)
		{ }

		public virtual void DoOnChanged(GridView gridView, IFentavexBase entity)
		{ }


		public virtual void DoOnLoadUserControl(IBaseUC sender)
		{
			// A saved layout is applied only once, while the control has none set.
			// GetUserLayoutSettings may pass null here when the user has nothing stored.
			if (!sender.HasSetLayoutSettings) sender.RestoreLayoutSettingsSaved(GetUserLayoutSettings(sender));
		}


		private void DoSetLink(object sender, SetLinkEventArgs e)
		{
			// The link runs behind the progress dialog, which closes even if the override throws.
			ExecuteProcessAction(() => OnDoSetLink(sender, e));
		}

		protected virtual void OnDoSetLink(object sender, SetLinkEventArgs e)
		{ }

		public virtual bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
		{
			return false;
		}

		protected virtual void DoViewChanged(IBaseUC contentUC, params IBaseUC[] details)
		{ 
			var viewInfo = new ViewInfoBuilder(contentUC).AddAsDefaultLayout(details).Build();
			// This layout is built from defaults, so it is kept from being written back as the
			// user's saved layout.
			viewInfo.ShouldSaveLayoutSettings = false;
			DoViewChanged(viewInfo);
		}

		protected virtual void DoViewChanged(ViewInfoDto viewInfo)
		{
			OnViewInfoChanged?.Invoke(viewInfo);
		}


		/// <summary>
		/// By default every delete is allowed, and the user is asked to confirm it.
		/// </summary>
		public virtual bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
		{
			showDeleteQuestion = true;
			return true;
		}

		protected virtual bool DoAllowCopy(IFentavexBase entity)
		{
			return true;
		}

		protected void DoSaveLayout(List<LayoutSetting> layout)
		{
			SaveLayoutSettings(layout);
		}

		protected internal virtual void DoReloadData()
		{
			// Reloads the whole application, not only this controller's data; ReloadData below is
			// a separate, empty hook.
			TmClientApplication.ApplicationReloadData();
		}
		protected internal virtual void ReloadData()
		{ }

		private List<LayoutSetting> GetUserLayoutSettings(IBaseUC userControl)
		{
			var settings = BusinessServices.UserSetting.GetUserSettingsByUserControl(null, null, userControl.Name, userControl.UserSettingFormName);
			if (settings == null) return null;
			return settings.Select(userSetting => new LayoutSetting(userSetting.Form, userSetting.Control, userSetting.Name, userSetting.Settings)).ToList();
		}

		private void SaveLayoutSettings(List<LayoutSetting> layoutSettings)
		{
			// A null list writes nothing and skips the commit.
			if (layoutSettings == null) return;

			// Only entries carrying a setting are passed on, and a single commit follows the loop.
			foreach (var setting in layoutSettings.Where(setting => setting.HasSetting))
				BusinessServices.UserSetting.GetUserOrDefaultSettingsByControl(setting.SettingName, setting.Layout, setting.ControlName, setting.FormName);
			BusinessServices.Data.CommitAll();
		}

		/// <summary>
		/// Each call takes the next FunctionTag. The first control tagged gets 0, the next 1, and
		/// so on for the controller's life.
		/// </summary>
		protected void SetTags(IBaseUC baseUC, Position position = Position.Default)
		{
			if (baseUC == null) return;
			baseUC.Position = position;
			baseUC.FunctionTag = FunctionId++;
			baseUC.FormTag = FormTag;
		}

		#region GetTMType

		protected enum TMObjectType
		{
			UnKnown = 0,
			Attribute = 1,
			Product = 2,
			LogicalModule = 3,
			ScadaModule = 4,
			ElectricalModule = 5,
			ElectricalTypical = 6,
			SelectionTypicalElectrical = 7,
			ElectricalTemplate = 8,
			ValueSet = 9,
			DocumentModule = 10,
			DocumentTypical = 11,
			SelectionTypicalDocument = 12,
			DocumentTemplate = 13,
			DocumentType = 14,
			SoftwareTemplate = 15,
			SoftwareTemplateType = 16,
			LogicalTemplate = 17,
			LogicalTypical = 18,
			SelectionTypicalLogical = 19,
			ScadaTemplate = 20,
			ScadaTypical = 21,
			SelectionTypicalScada = 22,
			IoModule = 23,
			// The module and template screens' names for the same kinds.
			TypicalElectrical = ElectricalTypical,
			TypicalDocument = DocumentTypical,
		}

		protected TMObjectType GetTMType(IEnumerable<IFentavexBase> sources)
		{
			// Only the first element decides the type; a null or empty sequence gives UnKnown.
			return GetTMType(sources?.FirstOrDefault());
		}

		protected TMObjectType GetTMType(IFentavexBase source)
		{
			// Cases are tried top to bottom and the first match wins, so a derived type must stay
			// above any base type it shares a case with. Null matches no case.
			switch (source)
			{
				case AttributeBase _:
					return TMObjectType.Attribute;
				case ModuleScada _: return TMObjectType.ScadaModule;
				case ModuleLogical _: return TMObjectType.LogicalModule;
				case ModuleElectrical _: return TMObjectType.ElectricalModule;
				case TypicalElectrical _: return TMObjectType.ElectricalTypical;
				case SelectionTypicalElectrical _: return TMObjectType.SelectionTypicalElectrical;
				case TemplateElectrical _: return TMObjectType.ElectricalTemplate;
				case ValueSet _: return TMObjectType.ValueSet;
				case ModuleDocument _: return TMObjectType.DocumentModule;
				case SelectionTypicalDocument _: return TMObjectType.SelectionTypicalDocument;
				case TypicalDocument _: return TMObjectType.DocumentTypical;
				case TemplateDocument _: return TMObjectType.DocumentTemplate;
				case DocumentType _: return TMObjectType.DocumentType;
				case TemplateLogical _: return TMObjectType.LogicalTemplate;
				case TemplateScada _: return TMObjectType.ScadaTemplate; 
				case TypicalLogical _: return TMObjectType.LogicalTypical;
				case TypicalScada _: return TMObjectType.ScadaTypical; 
				case SelectionTypicalLogical _: return TMObjectType.SelectionTypicalLogical;
				case SelectionTypicalScada _: return TMObjectType.SelectionTypicalScada;
				case Product _: return TMObjectType.Product;
			}
			return TMObjectType.UnKnown;
		}


		#endregion

		#region Dispose

		protected virtual void Dispose(bool disposing) { }

		public void Dispose()
		{
			Dispose(true);
		}

		#endregion

		#region ActionWrapper

		/// <summary>
		/// Same as the generic overload with the result thrown away.
		/// </summary>
		protected void ExecuteWaitAction(Action action)
		{
			ExecuteWaitAction<bool>(() =>
			{
				action();
				return true;
			});
		}

		protected TResult ExecuteWaitAction<TResult>(Func<TResult> action)
		{
			// The previous cursor is put back in finally, so an exception from the action still
			// restores it and then propagates.
			var currentCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				return action.Invoke();
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		protected void ExecuteProcessAction(Action action)
		{
			ExecuteProcessAction<bool>(() =>
			{
				action();
				return true;
			});
		}

		protected TResult ExecuteProcessAction<TResult>(Func<TResult> action)
		{
			try
			{
				// The dialog is closed in finally whether the action returns or throws.
				DialogProgress.ShowForm(WaitAction.Processing);
				return action.Invoke();
			}
			finally
			{
				DialogProgress.CloseForm();
			}
		}

		/// <summary>
		/// Only shows text while a dialog opened by ExecuteProcessAction is up.
		/// </summary>
		protected void OnProgressUpdate(object sender, GuiActionProgress e)
		{
			DialogProgress.SetText(e.RunningActionTitle);
		}

		#endregion
	}
}
