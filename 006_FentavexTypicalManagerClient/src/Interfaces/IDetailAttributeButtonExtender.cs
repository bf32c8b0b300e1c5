/*
 * Internal extender that adds attribute buttons to a grid user control, raising add, edit, copy
 * and delete events, with calls to show or enable those buttons.
 */
using System;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	internal interface IDetailAttributeButtonExtender
	{
		event EventHandler DoAddNewAttribute;
		event EventHandler DoEditAttribute;
		event EventHandler DoCopyAttribute;
		event EventHandler DoDeleteAttribute;

		void ExtendUC(IBaseGridUC baseGridUC);
		void ShowButtons(bool isVisible);
		void SetButtonsEnabled(bool enabled);
	}
}
