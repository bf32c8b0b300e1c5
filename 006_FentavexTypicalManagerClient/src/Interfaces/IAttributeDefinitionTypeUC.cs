/*
 * View-side counterpart of the attribute type controller: a disposable user control that shows the
 * main type choice, can have its type set or read back, and can drop or disable entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Common.UI.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IAttributeDefinitionTypeUC : IUserControl, IDisposable
	{
		/// <summary>
		/// Uses the same handler type as the event of the same name on
		/// IAttributeDefinitionTypeController.
		/// </summary>
		event AttributeMainTypeChangedEventHandler AttributeMainTypeHasChanged;

		AttributeMainType GetSelectedType();
		void SetType(AttributeMainType attributeMainType);
		void RemoveNotAttributeRelationItems();

		void DisableAttributeTypes(IEnumerable<AttributeMainType> disabledTypes);
		void Disable();
	}
}
