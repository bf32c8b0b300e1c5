/*
 * Abstract base for subtype controllers. It builds a subtype user control once and reuses it until
 * that control is disposed. Derived classes supply the contents through CreateLayout and place the
 * control in cell (2, 1) of the panel. Refresh swaps the previous controller's control for this
 * one in that same cell. Explicit interface members forward to protected ones, so
 * SetCannotEditValuesInUse and GetValidatedValues can be overridden, and by default they do
 * nothing and return an empty map.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using System.Drawing;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
	/// <summary>
	/// Base class for the subtype controllers.
	/// </summary>
	public abstract class AttributeDefinitionSubtypeBaseController : AttributeDefinitionBaseController, IAttributeDefinitionSubtypeBaseController
	{
		#region Constants
		/// <summary>
		/// Fixed pixel positions for controls placed by layouts, where ITEM_WIDTH sizes the lookup
		/// built in CreateEnumLookupEdit.
		/// </summary>
		internal const int X_LOCATION_FIRST_ROW = 10;
		internal const int X_LOCATION_SECOND_ROW = 70;
		internal const int X_LOCATION_THIRD_ROW = 247;
		internal const int Y_LOCATION_FIRST_ROW = 25;
		internal const int Y_LOCATION_SECOND_ROW = 55;
		internal const int Y_LOCATION_THIRD_ROW = 85;
		internal const int Y_LOCATION_FOURTH_ROW = 115;
		internal const int ITEM_WIDTH = 175;
		/// <summary>
		/// Every lookup from CreateEnumLookupEdit gets this same control name.
		/// </summary>
		internal const string SUBTYPE_LOOKUP_EDIT_NAME = "SubTypeLookUpEditName";
		#endregion

		#region Properties and variables
		#region Public Properties

		public IAttributeDefinitionSubtypeUC SubtypeUC { get; private set; }

		public AttributeDefinitionTypeDto DefinitionTypeDto { get; set; }

		/// <summary>
		/// Throws NullReferenceException if DefinitionTypeDto has not been set.
		/// </summary>
		public AttributeDefinitionSubtypeDto SubtypeDto => DefinitionTypeDto.SubtypeDto;
		#endregion
		#endregion

		#region Constructor
		protected AttributeDefinitionSubtypeBaseController()
		{
		}
		#endregion

		#region Interface Implementation
		#region IAttributeDefinitionSubtypeBaseController

		IAttributeDefinitionSubtypeUC IAttributeDefinitionSubtypeBaseController.AddAttributeDefinitionSubTypeUC(
			IFentavexTablePanel baseTablePanel)
		{
			return AddAttributeDefinitionSubTypeUC(baseTablePanel);
		}

		protected IAttributeDefinitionSubtypeUC AddAttributeDefinitionSubTypeUC(IFentavexTablePanel baseTablePanel)
		{
			// A new control is built on first use or after the previous one was disposed.
			// Otherwise the existing one is re-added.
			if (SubtypeUC == null || SubtypeUC.IsDisposed())
			{
				SubtypeUC = CreateSubtypeUC();
			}
			baseTablePanel.AddControl(SubtypeUC);
			baseTablePanel.SetCell(SubtypeUC, 2, 1);
			return SubtypeUC;
		}

		private IAttributeDefinitionSubtypeUC CreateSubtypeUC()
		{
			IAttributeDefinitionSubtypeUC subTypeUC = UserControlBuilder.BuildAttributeDefinitionSubTypeUC();
			// CreateLayout runs once for each newly built control, not on reuse.
			CreateLayout(subTypeUC);
			return subTypeUC;
		}

		internal abstract void CreateLayout(IAttributeDefinitionSubtypeUC subtypeUC);

		void IAttributeDefinitionSubtypeBaseController.SetCannotEditValuesInUse()
		{
			SetCannotEditValuesInUse();
		}

		protected virtual void SetCannotEditValuesInUse()
		{
		}

		internal LookUpEdit CreateEnumLookupEdit(Point location, List<EnumType> dataSource, ColumnSortOrder sortOrder)
		{
			var subtypeLookupEdit = new LookUpEdit { Location = location, Width = ITEM_WIDTH, Name = SUBTYPE_LOOKUP_EDIT_NAME };
			// There is a single string column "Name", sorted by the caller's sortOrder.
			var enumType = new List<GridField> { new GridField(typeof(string), "Name", "Name") { SortOrder = sortOrder } };
			var fieldLookupData = new GridFieldLookupData(dataSource, null, "Name", enumType);

			// The drop-down row count equals the item count, so every entry shows without
			// scrolling.
			subtypeLookupEdit.Properties.DropDownRows = dataSource.Count;
			subtypeLookupEdit.Properties.ShowFooter = false;
			subtypeLookupEdit.Properties.SearchMode = SearchMode.OnlyInPopup;
			// The lookup is read-only with 0 or 1 entries, since there is nothing to choose
			// between. With 2 or more it is editable.
			subtypeLookupEdit.ReadOnly = dataSource.Count < 2;

			ComponentCreator.CreateLookUp(fieldLookupData, subtypeLookupEdit.Properties);

			return subtypeLookupEdit;
		}

		void IAttributeDefinitionSubtypeBaseController.Refresh(IFentavexTablePanel attributeDefinitionBaseUC,
			IAttributeDefinitionSubtypeBaseController oldActiveController)
		{
			Refresh(attributeDefinitionBaseUC, oldActiveController);
		}

		protected void Refresh(IFentavexTablePanel attributeDefinitionBaseUC, IAttributeDefinitionSubtypeBaseController oldActiveController)
		{
			if (SubtypeUC == null)
			{
				// Nothing changes if this controller has no control yet, so the old controller's
				// control stays in the panel.
				return;
			}
			// oldActiveController must not be null, and its control is removed before this one
			// takes the same cell (2, 1).
			attributeDefinitionBaseUC.RemoveControl(oldActiveController.SubtypeUC);
			attributeDefinitionBaseUC.AddControl(SubtypeUC);
			attributeDefinitionBaseUC.SetCell(SubtypeUC, 2, 1);
		}

		Dictionary<Control, bool> IAttributeDefinitionSubtypeBaseController.GetValidatedValues()
		{
			return GetValidatedValues();
		}

		protected virtual Dictionary<Control, bool> GetValidatedValues()
		{
			// By default there are no controls to validate, and each call returns a new, empty
			// dictionary.
			return new Dictionary<Control, bool>();
		}
		#endregion
		#endregion
	}
}
