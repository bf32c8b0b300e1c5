/*
 * Shows I/O formats in a grid whose detail level lists each format's descriptions, and answers the
 * grid's events for that view. SetConfiguration stores the format to focus; BuildForm builds a new
 * user control, wires its events to this controller, loads every format with its column and detail
 * definitions, and then selects the stored format. When a description's config is changed in the
 * grid, it is linked or unlinked and everything is saved. ReloadData rebuilds the whole form,
 * while DoCopy only refreshes the config lookup list of the control kept from the last BuildForm,
 * so BuildForm must run before DoCopy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	public class IoFormatController : BaseController, MenuControl.IFormPresenter
	{
		/// <summary>
		/// Raised with the first selected object when the control asks to configure an I/O format.
		/// </summary>
		internal event OnSelectObject OnConfigIoFormat;

		/// <summary>
		/// Format to select once the form is built; it stays null until SetConfiguration is called.
		/// </summary>
		private IoFormat fActiveIoFormat;
		/// <summary>
		/// Control from the most recent BuildForm, which ReloadLookUpEditDataSources reads to find
		/// the config column.
		/// </summary>
		private IoFormatUC fIoFormatUC;

		public IoFormatController() : base(GuiView.EditIoFormatClientView)
		{
		}

		public void SetConfiguration(IoFormat format)
		{
			// The null check throws before the field is assigned, so a format set earlier is kept
			// on failure.
			_ = format ?? throw new ArgumentNullException(nameof(format));
			fActiveIoFormat = format;
		}

		public void BuildForm()
		{
			// Each call creates a new control, so a reload through ReloadData replaces the control
			// and its handlers instead of reusing them.
			var control = new IoFormatUC(GuiView, DragDropMode.None);

			SetDelegates(control);
			SetTags(control, Position.Left);
			SetTags(control.IoFormatsTreeView, Position.Left);

			// The control gets all stored formats, the top-level column definitions and the one
			// detail level for descriptions.
			control.Configure(
				IoFormat.LoadAll(),
				GetDisplayFieldsIoFormatDefinitions(),
				GetIoFormatDescriptions());

			DoViewChanged(control);
			// Selection runs after DoViewChanged, so it acts on the newly loaded rows.
			control.SetActiveRow(fActiveIoFormat);
			fIoFormatUC = control;
		}

		#region IBaseController Member
		/// <summary>
		/// Ein neues I/O-Format wird in die Datenbank geschrieben.
		/// </summary>
		/// <param name="fentavexObject">Das <see cref="IoFormat"/>-Objekt.</param>
		public override void DoAddBase(IFentavexBase fentavexObject) => IoFormat.Add(fentavexObject as IoFormat);

		public override void DoCopy(IFentavexBase source, IFentavexBase destination)
		{
			((IoFormat)source).Copy(destination as ICopyable);
			// After a copy, the config column's lookup list is reloaded so that it shows the
			// current config entries.
			ReloadLookUpEditDataSources();
		}

		/// <summary>
		/// Ermittelt, ob das Objekt in der Datenbank gelöscht werden darf.
		/// </summary>
		/// <param name="entities">Die Liste der zu löschende Objekte.</param>
		/// <param name="showDeleteQuestion">False, wenn die Frage nach dem Löschen des Objektes nicht gestellt werden soll.</param>
		/// <returns>True, wenn das Löschen erlaubt ist.</returns>
		public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
		{
			// True by default; only the rejecting path below clears it.
			showDeleteQuestion = true;

			// Only the first entry's type is checked, so a list starting with an IoFormat is
			// accepted whatever follows; a null or empty list is rejected without asking.
			if (entities != null && entities.Count > 0 && entities.First() is IoFormat)
			{
				return true;
			}

			showDeleteQuestion = false;
			return false;
		}
		#endregion

		#region IBaseCollectionController Member

		/// <summary>
		/// Läd die Objektdaten für I/O-Formate neu.
		/// </summary>
		protected internal override void ReloadData()
		{
			BuildForm();
		}
		#endregion
		#region IController Member

		#region Mappings

		/// <summary>
		/// Erzeugt die Mappings der anzuzeigenden Felder des I/O-Formats
		/// </summary>
		/// <returns>Das <see cref="GridField">GridField</see>-Objekt</returns>
		private List<GridField> GetDisplayFieldsIoFormatDefinitions()
		{
			string headerName = Language.GetString("Gridheader_IoFormatName");
			string headerDescription = Language.GetString("Gridheader_IoFormatDescription");
			string headerEnabled = Language.GetString("Gridheader_Enable");
			string headerInUse = Language.GetString("Gridheader_InUse");
			string headerValid = Language.GetString("Gridheader_IsValid");

			return new List<GridField>
			{
				new GridField(typeof(string), nameof(IoFormat.Name), headerName, sortOrder: ColumnSortOrder.Ascending, readOnly: true),
				new GridField(typeof(string), nameof(IoFormat.Description), headerDescription, false),
				new GridField(typeof(bool), nameof(IoFormat.Enabled), headerEnabled, false),
				new GridField(typeof(UnboundColumnType), "Valid", headerValid, sortOrder: ColumnSortOrder.None, fieldType: GridFieldDisplayFieldType.Bitmap, readOnly: true),
				new GridField(typeof(UnboundColumnType), "Used", headerInUse, sortOrder: ColumnSortOrder.None, fieldType: GridFieldDisplayFieldType.Bitmap, readOnly: true)
			};
		}

		private List<DetailType> GetIoFormatDescriptions()
		{
			// The detail level is named after IoFormatDescriptions, the same name
			// ReloadLookUpEditDataSources uses to find the child view.
			return new List<DetailType>
			{
				new DetailType(Language.GetString("Caption_IoTypes"), nameof(IoFormat.IoFormatDescriptions), GetDetailFieldsIoFormatDescriptions())
			};
		}

		private static List<GridField> GetDetailFieldsIoFormatDescriptions()
		{
			var headerIoFormatConfigName = Language.GetString("Gridheader_IoType");
			var headerIoFormatDescription = Language.GetString("Gridheader_IOTypeDescription");
			var headerIoFormatConfigRef = Language.GetString("Gridheader_IoTypeConfig");
			var headerIoFormatConfigAsString = Language.GetString("Gridheader_IoTypeViewConfig");
			// The code header carries the language caption in parentheses, for example "Code
			// (English)" if the resources hold those strings.
			var headerCode = $"{Language.GetString("Gridheader_IoTypeCode")} ({Language.GetString("Caption_EngGermany")})";
			var headerDataType = Language.GetString("Gridheader_IoTypeDataType");
			var headerEnabled = Language.GetString("Gridheader_Enable");

			return new List<GridField>
			{
				new GridField(typeof(string), "IoType.Name", headerIoFormatConfigName, true, sortOrder: ColumnSortOrder.Ascending),
				new GridField(typeof(string), "IoType.Description", headerIoFormatDescription, true),
				new GridField(typeof(string), $"{nameof(IoFormatDescription.IoFormatConfig)}!", headerIoFormatConfigRef, false, fieldType: GridFieldDisplayFieldType.LookupEdit) { Lookup = new GridFieldLookupData(IoFormatConfig.GetProcessEnties(), null, "Name", new List<string> { "Name", nameof(IoFormatConfig.AsString) }) },
				new GridField(typeof(string), "IoFormatConfig.AsString", headerIoFormatConfigAsString, true),
				new GridField(typeof(string), nameof(IoFormatDescription.Code), headerCode, false),
				new GridField(typeof(IoDataType), nameof(IoFormatDescription.IoDataType), headerDataType, false, sortOrder: ColumnSortOrder.None, fieldType: GridFieldDisplayFieldType.ComboBoxEdit),
				new GridField(typeof(bool), "IoType.Enabled", headerEnabled, true)
			};
		}
		#endregion
		#region Delegates & Events

		private void SetDelegates(IoFormatUC control)
		{
			SetDelegates(control.IoFormatsTreeView);

			control.OnCustomUnboundColumnData += DoCustomUnboundColumnData;
			control.OnFormatConfigChanged += DoConfigIoFormatValueChanging;
			control.IoFormatsTreeView.OnDetailShownEditor += DoDetailShownEditor;
			control.OnConfigIoFormat += DoConfigIoFormat;
			control.IoFormatsTreeView.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
			control.IoFormatsTreeView.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
		}

		/// <summary>
		/// Verarbeitet die nicht gebundene Spaltenereignisse für die Darstellung der Icons bzw.-markieren
		/// </summary>
		private void DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// Columns other than Used and Valid are left to the grid.
			switch (e.Column.FieldName)
			{
				case "Used":
					GridHelper.SetInUseSign(e, "Used", ((IoFormat)e.Row).InUse);
					return;

				case "Valid":
					// Only read requests are answered; a valid format shows the complete bitmap
					// and an invalid one shows none.
					if (e.IsGetData)
					{
						e.Value = ((IoFormat)e.Row).IsValid ? GuiSupport.GetCompleteBitmap() : null;
					}
					return;
			}
		}

		private void DoDetailShownEditor(object sender, EventArgs e)
		{
			var gridView = sender as GridView;
			// Acts only when the lookup editor of the config column has just opened.
			if (gridView == null
				|| gridView.FocusedColumn.FieldName != $"{nameof(IoFormatDescription.IoFormatConfig)}!"
				|| !(gridView.ActiveEditor is LookUpEdit lookUpEdit))
			{
				return;
			}

			var ioFormatDescription = gridView.GetRow(gridView.FocusedRowHandle);

			if (!(ioFormatDescription is IoFormatDescription ioFormatDescriptionTmp))
			{
				return;
			}

			// The choices are limited to the owning format's configs. With no config linked, every
			// config is offered, disabled ones included. With a config linked, only enabled
			// configs plus the linked one are offered, so a disabled config that is already linked
			// still shows its value.
			lookUpEdit.Properties.DataSource = ioFormatDescriptionTmp.IoFormat.IoFormatConfigs
				.Where(c => c.Enabled || ioFormatDescriptionTmp.IoFormatConfig == null || c.Oid == ioFormatDescriptionTmp.IoFormatConfig.Oid)
				.ToList();
		}

		private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
		{
			var view = sender as GridView;

			if (!(view?.GetRow(e.RowHandle) is IoFormatDescription row))
			{
				return;
			}

			switch (e.Column.FieldName)
			{
				case nameof(IoFormatDescription.Code):
				case nameof(IoFormatDescription.IoDataType):
					// Code and data type can only be edited once the description has a config.
					e.ReadOnly = row.IoFormatConfig is null;
					break;
			}
		}

		private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
		{
			var view = sender as GridView;

			if (view is null)
			{
				return;
			}

			switch (e.Column.FieldName)
			{
				case nameof(IoFormatDescription.Code):
				case nameof(IoFormatDescription.IoDataType):
					if (!(view.GetRow(e.RowHandle) is IoFormatDescription row))
					{
						return;
					}

					// Same rule as DoBeforeShowingGridEditor, shown visually: Code and data type
					// cells of rows without a config get the disabled color.
					if (row.IoFormatConfig is null)
					{
						e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
					}
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// Ruft das Konfigurationsformular für das I/O-Format auf
		/// </summary>
		/// <param name="selectedObjects">Die Liste der ausgewählten Objekte</param>
		private void DoConfigIoFormat(List<IFentavexBase> selectedObjects)
		{
			// Only the first selected object is passed on, and only when it is an IoFormat.
			if (selectedObjects != null && selectedObjects.Count > 0 && selectedObjects.First() is IoFormat)
			{
				OnConfigIoFormat?.Invoke(selectedObjects[0]);
			}
		}

		private bool DoConfigIoFormatValueChanging(IFentavexBase fentavexBase, object editValue, EventArgs e, GridView gridView)
		{
			DoManageLinkIoTypeToIoFormatConfig(fentavexBase as IoFormatDescription, editValue as IoFormatConfig);
			// Always returns true; linking and saving happen inside
			// DoManageLinkIoTypeToIoFormatConfig.
			return true;
		}

		private void DoManageLinkIoTypeToIoFormatConfig(IoFormatDescription source, IoFormatConfig target)
		{
			// A selected config is linked to the description; an edit value that is null or not an
			// IoFormatConfig unlinks the description from its current config.
			if (target != null)
			{
				BusinessServices.Linker.Link(target, source);
			}
			else
			{
				BusinessServices.Linker.UnLink(source.IoFormatConfig, source);
			}

			// Every link change is saved immediately, together with all other pending changes.
			DoSaveAll();
		}

		/// <summary>
		/// Läd die LookUp-Tabellen neu.
		/// </summary>
		private void ReloadLookUpEditDataSources()
		{
			// Finds the description child view by level name, then its config column;
			// SingleOrDefault throws if more than one child view has that level name.
			GridColumn gridColumn = fIoFormatUC.IoFormatsTreeView.ChildViews.SingleOrDefault(v => v.LevelName == nameof(IoFormat.IoFormatDescriptions))?.Columns[$"{nameof(IoFormatDescription.IoFormatConfig)}!"];

			// Nothing is refreshed when no matching child view exists.
			if (gridColumn is null)
			{
				return;
			}

			((RepositoryItemLookUpEdit)gridColumn.ColumnEdit).DataSource = IoFormatConfig.GetProcessEnties();
		}
		#endregion

		#endregion
	}
}
