/*
 * Context menu counterpart of the attribute button extender: it extends a grid control, raises
 * add, edit, copy and delete events plus a find-references event, and can show or enable its
 * entries.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IDetailAttributeContextMenuExtender
	{
		event EventHandler DoAddNewAttribute;
		event EventHandler DoEditAttribute;
		event EventHandler DoCopyAttribute;
		event EventHandler DoDeleteAttribute;
		event FindAllReferencesEventHandler DoFindReferences;

		void ExtendUC(IBaseGridUC baseGridUC);
		void SetButtonsEnabled(bool enabled);
		void ShowButtons(bool isVisible);
	}
}
