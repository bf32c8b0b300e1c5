/*
 * Puts a find-references grid below a button panel. The referable whose references are listed is
 * fixed in the constructor. Go-to, by button or by double-click, reads the Reference in the hidden
 * EntityColumn of the focused row and hands it to the IReferenceController service. The
 * show-on-top button switches fShowOnTop and tells the host through OnShowOnTopChanged; the
 * initial state is set without raising the event.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using Fentavex.TypicalManager.Client.Events;
	using Fentavex.TypicalManager.Client.Interfaces;
	using Fentavex.TypicalManager.Client.UserControls.Base;
	using Fentavex.TypicalManager.Common.UI;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using static Fentavex.TypicalManager.Common.UI.GuiSupport;
	using LocalizationManager = Fentavex.TypicalManager.Client.Properties.Resources;

	/// <summary>
	/// The grid of the find-references dialog: one row per reference, a button that goes to the
	/// screen of the focused reference and a toggle that keeps the dialog above the main window.
	/// </summary>
	public class FindReferencesUC : BaseGridUC
	{
		private readonly SimpleButton fGoToButton = new SimpleButton { Dock = DockStyle.Left, AutoSize = true };
		private readonly SimpleButton fShowOnTopButton = new SimpleButton { Dock = DockStyle.Right, AutoSize = true };
		/// <summary>
		/// Whether the dialog is currently pinned above the main window; the button text always
		/// names the opposite state, the action a press would take.
		/// </summary>
		private bool fShowOnTop;

		public FindReferencesUC(IReferable referable, bool isPinnedOnTop)
			: base(GuiView.Global)
		{
			Referable = referable;
			var buttons = new Panel { Dock = DockStyle.Top, Height = 28 };
			buttons.Controls.Add(fGoToButton);
			buttons.Controls.Add(fShowOnTopButton);
			Controls.Add(buttons);
			fGoToButton.Text = LocalizationManager.GetString("Caption_GoToReferencedView");
			fGoToButton.Click += (sender, e) => GoToFocusedReference();
			fShowOnTopButton.Click += (sender, e) => SetShowOnTop(!fShowOnTop);
			GridView.DoubleClick += (sender, e) => GoToFocusedReference();
			// The initial state comes from the caller, so raise is false and the host is not told
			// about a value it supplied itself.
			SetShowOnTop(isPinnedOnTop, false);
		}

		public event EventHandler<BooleanValueChangedEventArgs> OnShowOnTopChanged;

		public IReferable Referable { get; }

		public bool IsGoToReferenceEnabled
		{
			get => fGoToButton.Enabled;
			set => fGoToButton.Enabled = value;
		}

		public void Configure(DataTable dataSource, List<GridField> displayFields)
		{
			// Configure must be called before the EntityColumn lookups work, since the columns
			// only exist after the controller has built them.
			GridController.Configure(dataSource, displayFields);
			// The column that carries each row's Reference is not shown.
			var entityColumn = GridView.Columns["EntityColumn"];
			if (entityColumn != null)
			{
				entityColumn.Visible = false;
			}
		}

		public void BestFitColumns()
		{
			GridView.BestFitColumns();
		}

		private void GoToFocusedReference()
		{
			// Double-clicking obeys the same enabled flag as the button, and a focused row that is
			// not a DataRowView does nothing.
			if (IsGoToReferenceEnabled && GridView.GetFocusedRow() is DataRowView row)
			{
				// A cell that does not hold a Reference is passed on as null.
				ServiceLocator.Get<IReferenceController>().GoToReference(row["EntityColumn"] as Reference, Referable);
			}
		}

		private void SetShowOnTop(bool showOnTop, bool raise = true)
		{
			fShowOnTop = showOnTop;
			fShowOnTopButton.Text = LocalizationManager.GetString(showOnTop ? "ToolTip_ShowNotOnTop" : "ToolTip_ShowOnTop");
			if (raise)
			{
				OnShowOnTopChanged?.Invoke(this, new BooleanValueChangedEventArgs(showOnTop));
			}
		}
	}
}
