/*
 * Drives the engineering module IO grid: for each cell it decides whether the editor is read-only,
 * which repository item edits it and which back color it shows. It also writes edited values back
 * into the project's module IOs. Root rows are locked on key columns, and text items, channel
 * addresses and signal types become editable depending on the row's symbolic, channel and
 * signal-type state. An edit arrives as an EngineeringWrapper row, and GetModuleIo maps it back to
 * the InstanceModuleIo in the active project. The matching Update method then sets the model,
 * mirrors the value into the wrapper and refreshes the affected cells.
 */
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Engineering;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal class EngineeringModuleIoPropertiesController : ModuleIoPropertiesBaseController, IEngineeringModuleIoPropertiesController
	{
		public EngineeringModuleIoPropertiesController(
			ILinkIoController linkIoController,
			IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder,
			IModuleIoDisplayFieldsBuilder moduleIoDisplayFieldsBuilder,
			IModuleIoProvider ioService,
			IComponentCreator componentCreator,
			IDataTransferObjectsBuilder dataTransferObjectsBuilder,
			ICompanyStandardService companyStandardService,
			IModuleIoControllerRepositoryItemHelper moduleIoPropertiesControllerHelper,
			IGridViewHelper gridViewHelper) : base(
			linkIoController,
			displayFieldsBuilder,
			moduleIoDisplayFieldsBuilder,
			ioService,
			componentCreator,
			dataTransferObjectsBuilder,
			companyStandardService,
			moduleIoPropertiesControllerHelper,
			gridViewHelper)
		{
		}

		public override void SetColumnReadOnly(GridSource source, bool isKeyColumn)
		{
			// Rows without a module IO keep the editor's current ReadOnly setting.
			if (source?.ModuleIo == null) return;
			if (isKeyColumn && source.ModuleIo.IsRoot)
			{
				source.GridEditor.ReadOnly = true;
			}
			// These column checks run after the root check and assign ReadOnly outright, so for a
			// matching column the column rule's value is the one that remains.
			if (source.GridEditor.Column.FieldName.Equals(nameof(EngineeringWrapper.IoTextItemTranslatedValue)))
			{
				// A text item can only be chosen once a symbolic is set, matching the gray shown
				// by SetModuleIoCellBackColor.
				source.GridEditor.ReadOnly = source.ModuleIo.IoSymbolic == null;
			}
			if (source.GridEditor.Column.FieldName.Equals(nameof(EngineeringWrapper.IoTypeName)))
			{
				source.GridEditor.ReadOnly = true;
			}
			if (source.GridEditor.Column.FieldName.Equals(nameof(EngineeringWrapper.IoSignalTypeName)))
			{
				source.GridEditor.ReadOnly = IsIoSignalTypeReadOnly(source.ModuleIo);
			}
			if (source.GridEditor.Column.FieldName.Equals(nameof(EngineeringWrapper.ChannelAddress)))
			{
				source.GridEditor.ReadOnly = source.ModuleIo.IoChannel == null;
			}
			if (source.GridEditor.Column.FieldName.Equals(nameof(EngineeringWrapper.ModuleIsSpare)))
			{
				source.GridEditor.ReadOnly = true;
			}
		}

		public override bool DoModuleIoCustomRowCellEdit(GridSource source, IContextSession contextSession, bool isKeyColumn)
		{
			// Returning false for non-key columns or missing module IOs lets the caller apply its
			// default editor.
			if (!isKeyColumn) return false;
			if (source?.ModuleIo == null) return false;

			// On root rows, every key column except ModuleIsSpare gets a plain text editor, and
			// returning true stops any further editor selection.
			if (source.ModuleIo.IsRoot)
			{
				if (!source.RowCell.Column.FieldName.Equals(nameof(EngineeringWrapper.ModuleIsSpare)))
				{
					source.RowCell.RepositoryItem = TextRepositoryItem;
				}
				return true;
			}

			// Signal type and channel address are tried with the special handlers first; only when
			// those decline does the switch below pick a typed editor, and ChannelAddress then
			// falls to default and returns false.
			if (HandleModuleIoCustomRowCellEdit(source)) return true;

			switch (source.RowCell.Column.FieldName)
			{
				case nameof(EngineeringWrapper.IoTypeName):
					return DoGetModuleIoTypeEditor(source);
				case nameof(EngineeringWrapper.IoSignalTypeName):
					return HandleModuleIoAllowedSignalType(source);
				case nameof(EngineeringWrapper.IoSymbolicName):
					return DoGetModuleIoSymbolicEditor(source, contextSession);
				case nameof(EngineeringWrapper.IoTextItemTranslatedValue):
					return DoGetModuleIoTextItemEditor(source);
				default:
					return false;
			}
		}

		private bool HandleModuleIoCustomRowCellEdit(GridSource source)
		{
			// The null-conditional chain yields a null field name for an incomplete source, which
			// matches no case and returns false.
			switch (source?.RowCell?.Column?.FieldName)
			{
				case nameof(EngineeringWrapper.IoSignalTypeName):
					return HandleModuleIoSignalTypeCustomRowCellEdit(source);
				case nameof(EngineeringWrapper.ChannelAddress):
					return HandleModuleIoChannelAddressCustomRowCellEdit(source);
				default:
					return false;
			}
		}

		/// <summary>
		/// Handles a typed channel address: the value is written to both the model's channel and
		/// the wrapper so the project and the grid agree, and a non-string edit value becomes null
		/// through the as cast.
		/// </summary>
		public bool DoOnTextValueChanged(IDtoDataSource dto, object editValue, GridView gridView)
		{
			if (!(dto is EngineeringWrapper wrapper))
			{
				return false;
			}

			var moduleIo = GetModuleIo(wrapper);
			if (moduleIo == null)
			{
				return false;
			}

			moduleIo.IoChannel.Address = editValue as string;
			wrapper.ChannelAddress = editValue as string;
			gridView.RefreshRowCell(gridView.FocusedRowHandle, gridView.FocusedColumn);

			return true;
		}

		public bool DoOnLookupValueDtoChanging(IDtoDataSource dto, ChangingEventArgs e, GridView gridView)
		{
			if (!(dto is EngineeringWrapper wrapper)) return false;
			// A null new value means the lookup is being cleared, so the user must confirm the
			// deletion; cancelling returns false and no change is applied.
			if (e.NewValue == null)
			{
				var result = FormDialog.ShowWarningCancelableDialog(Client.Properties.Resources.Delete_1_Item);

				if (result != System.Windows.Forms.DialogResult.OK)
				{
					return false;
				}
			}

			var moduleIo = GetModuleIo(wrapper);
			if (moduleIo == null) return false;
			// BeginUpdate and EndUpdate are paired through finally, so grid painting resumes even
			// on the early returns or if an update throws.
			try
			{
				gridView.BeginUpdate();

				// The focused column decides which property changes; any other column falls
				// through and returns true without modifying anything.
				if (gridView.FocusedColumn.FieldName.Equals(nameof(EngineeringWrapper.IoSymbolicName)))
				{
					UpdateIoSymbolic(moduleIo, wrapper, e.NewValue as IIoSymbolic, gridView);
					return true;
				}
				if (gridView.FocusedColumn.FieldName.Equals(nameof(EngineeringWrapper.IoTextItemTranslatedValue)))
				{
					UpdateIoTextItem(moduleIo, wrapper, e.NewValue as IIoTextItem, gridView);
					return true;
				}
				if (gridView.FocusedColumn.FieldName.Equals(nameof(EngineeringWrapper.IoSignalTypeName)))
				{
					UpdateIoSignalType(moduleIo, wrapper, e.NewValue as IIoSignalType, gridView);
					return true;
				}
			}
			finally
			{
				gridView.EndUpdate();
			}

			return true;
		}

		private void UpdateIoSymbolic(IModuleIo module, EngineeringWrapper wrapper, IIoSymbolic symbolic, GridView gridView)
		{
			module.IoSymbolic = symbolic;
			wrapper.IoSymbolicName = symbolic?.Name;
			// The wrapper's text item value is re-read from the module after the symbolic is
			// assigned, so the text item column shows what the module holds now.
			wrapper.IoTextItemTranslatedValue = module.IoTextItem?.LanguageValue;
			gridView.RefreshRowCell(gridView.FocusedRowHandle, gridView.FocusedColumn);
			// The text item column is not the focused one, so it is refreshed separately; Single
			// requires the grid to contain exactly one such column and throws otherwise.
			gridView.RefreshRowCell(
				gridView.FocusedRowHandle,
				gridView.Columns.Single(c => c.FieldName == nameof(EngineeringWrapper.IoTextItemTranslatedValue)));
		}

		private void UpdateIoTextItem(IModuleIo module, EngineeringWrapper wrapper, IIoTextItem ioTextItem, GridView gridView)
		{
			module.IoTextItem = ioTextItem;
			wrapper.IoTextItemTranslatedValue = ioTextItem?.LanguageValue;
			gridView.RefreshRowCell(gridView.FocusedRowHandle, gridView.FocusedColumn);
		}

		private void UpdateIoSignalType(IModuleIo module, EngineeringWrapper wrapper, IIoSignalType ioSignalType, GridView gridView)
		{
			module.IoSignalType = ioSignalType;
			wrapper.IoSignalTypeName = ioSignalType?.Name;
			gridView.RefreshRowCell(gridView.FocusedRowHandle, gridView.FocusedColumn);
		}

		private IModuleIo GetModuleIo(EngineeringWrapper wrapper)
		{
			// Both ids are needed: for example, a wrapper with a product id but a null
			// ModuleGlobalId yields null, and every caller then returns false.
			if (!wrapper.InstanceProductGlobalId.HasValue || !wrapper.ModuleGlobalId.HasValue)
			{
				return null;
			}

			var product = BusinessServices.ProjectService.ActiveProject.Products.FirstOrDefault(x => x.GlobalId == wrapper.InstanceProductGlobalId.Value);

			// Only InstanceModuleIo entries are searched, matched by their definition's GlobalId
			// rather than their own, and a missing product or match gives null.
			return product?.ModuleIos.OfType<InstanceModuleIo>().FirstOrDefault(x => x.Definition.GlobalId == wrapper.ModuleGlobalId.Value);
		}

		public override bool SetModuleIoRowCellStyle(GridSource source, bool isKeyColumn)
		{
			// Returning true means the cell's style was decided here; false leaves styling to the
			// caller.
			if (!isKeyColumn) return false;
			if (source?.ModuleIo == null) return false;

			// Every key cell of a root row is grayed, mirroring the text editor and read-only
			// handling for root rows above.
			if (source.ModuleIo.IsRoot)
			{
				source.RowStyle.Appearance.BackColor = Appearance.ItemDisabledColor;
				return true;
			}
			if (SetModuleIoCellBackColor(source)) return true;

			if (SetIoSignalTypeAndIoTypeCellBackColor(source)) return true;

			// Columns whose names start with IoSymbolic are claimed without a color change, so
			// they keep their default look.
			if (source.RowStyle.Column.FieldName.StartsWith("IoSymbolic"))
			{
				return true;
			}

			if (source.RowStyle.Column.FieldName.Equals(nameof(EngineeringWrapper.ChannelAddress)))
			{
				// Channel addresses without a channel are grayed, consistent with
				// SetColumnReadOnly locking them.
				if (source.ModuleIo.IoChannel == null)
				{
					source.RowStyle.Appearance.BackColor = Appearance.ItemDisabledColor;
				}
				return true;
			}

			return false;
		}

		private bool SetModuleIoCellBackColor(GridSource source)
		{
			if (source.RowStyle.Column.FieldName.Equals(nameof(EngineeringWrapper.ModuleIsSpare)))
			{	// Spare as read only
				if (!source.ModuleIo.IsSpareEditable)
				{
					source.RowStyle.Appearance.BackColor = Appearance.ItemDisabledColor;
				}
				return true;
			}

			if (source.RowStyle.Column.FieldName.Equals(nameof(EngineeringWrapper.IoTextItemTranslatedValue)))
			{
				if (source.ModuleIo.IoSymbolic == null)
				{
					source.RowStyle.Appearance.BackColor = Appearance.ItemDisabledColor;
				}
				return true;
			}
			return false;
		}

		private bool SetIoSignalTypeAndIoTypeCellBackColor(GridSource source)
		{
			if (source.RowStyle.Column.FieldName.Equals(nameof(EngineeringWrapper.IoTypeName)))
			{
				if (IsIoTypeReadOnly(source.ModuleIo))
				{
					source.RowStyle.Appearance.BackColor = Appearance.ItemDisabledColor;
				}
				return true;
			}

			if (source.RowStyle.Column.FieldName.Equals(nameof(EngineeringWrapper.IoSignalTypeName)))
			{
				// Both colors are assigned explicitly here, so a signal-type cell previously drawn
				// as disabled returns to the default color once it becomes editable.
				source.RowStyle.Appearance.BackColor = IsIoSignalTypeReadOnly(source.ModuleIo)
					? Appearance.ItemDisabledColor : Appearance.ItemDefaultColor;
				return true;
			}
			return false;
		}
	}
}
