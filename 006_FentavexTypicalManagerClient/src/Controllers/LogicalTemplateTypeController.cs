/*
 * Builds the grid that lists logical template types. It loads the types for the current session,
 * defines one sortable name column, wires the standard grid delegates plus reference lookup, and
 * hands the configured control to the view. Reloading rebuilds the whole grid, and adding saves
 * through the same manager.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using MultiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal class LogicalTemplateTypeController : BaseController, IFormPresenter
	{
		public LogicalTemplateTypeController(GuiView view)
			: base(view)
		{
		}

		/// <summary>
		/// Resolved from the service locator on every access, not cached in a field.
		/// </summary>
		private static ITemplateTypeManager<ITemplateTypeLogical> TemplateTypeLogicalManager => ServiceLocator.Get<ITemplateTypeManager<ITemplateTypeLogical>>();

		private List<GridField> GetDisplayFieldsLogicalTemplateTypes()
		{
			var displayFields = new List<GridField>();

			var name = MultiLanguage.GetString("Gridheader_TemplateType");
			// The single column binds to the Name property, uses the localized header and is
			// sorted ascending.
			displayFields.Add(new GridField(typeof(string), "Name", name, false, ColumnSortOrder.Ascending, true, false));

			return displayFields;
		}

		private void SetLogicalTemplateTypeDelegates(BaseGridUC baseGridUC)
		{
			SetDelegates(baseGridUC);
			baseGridUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
		}

		public void BuildForm()
		{
			var logicalTemplateTypes = TemplateTypeLogicalManager.GetTemplateTypes(BusinessServices.Data.CurrentSession);
			var displayFields = GetDisplayFieldsLogicalTemplateTypes();
			var logicalTemplateTypeUc = new BaseGridUC(GuiView, DragDropMode.NoDragDrop);

			SetLogicalTemplateTypeDelegates(logicalTemplateTypeUc);

			SetTags(logicalTemplateTypeUc, Position.Show);

			// Delegates and tags are set on the control before the data is loaded into its grid.
			logicalTemplateTypeUc.GridController.Configure(logicalTemplateTypes, displayFields);
			logicalTemplateTypeUc.ShowCopyingButton = false;
			logicalTemplateTypeUc.SetActiveRow(null);

			DoViewChanged(logicalTemplateTypeUc);
		}

		public override void DoAddBase(IFentavexBase fentavexObject)
		{
			// The 'as' cast yields null for any object that is not a TemplateTypeLogical, and that
			// null is passed on to SaveTemplateType.
			TemplateTypeLogicalManager.SaveTemplateType(fentavexObject as TemplateTypeLogical);
		}

		protected internal override void ReloadData()
		{
			// Rebuilding fetches the types again and creates a new grid control rather than
			// refreshing the existing one.
			BuildForm();
		}
	}
}
