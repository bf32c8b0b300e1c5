/*
 * Fluent builder for a DevExpress LayoutControl button panel: each With call takes a click handler
 * and returns the builder for chaining, and Build produces the layout control.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IButtonPanelBuilder
	{
		/// <summary>
		/// Returns an IButtonPanelBuilder, so a chain can start with it.
		/// </summary>
		IButtonPanelBuilder Default();
		LayoutControl Build();

		IButtonPanelBuilder WithOkButton(EventHandler eventHandler);
		IButtonPanelBuilder WithCancelButton(EventHandler eventHandler);
		IButtonPanelBuilder WithSaveButton(EventHandler eventHandler);
		IButtonPanelBuilder WithSaveAndCloseButton(EventHandler eventHandler);
		IButtonPanelBuilder WithAddButton(EventHandler eventHandler);
		IButtonPanelBuilder WithNewButton(EventHandler eventHandler);
		IButtonPanelBuilder WithDeleteButton(EventHandler eventHandler);
		IButtonPanelBuilder WithCloseButton(EventHandler eventHandler);
		IButtonPanelBuilder WithCustomButton(string buttonText, EventHandler eventHandler);
		/// <summary>
		/// Also returns a SimpleButton through the out parameter, letting the caller keep a
		/// reference to it.
		/// </summary>
		IButtonPanelBuilder WithCustomButton(string buttonText, EventHandler eventHandler, out SimpleButton simpleButton);
		IButtonPanelBuilder WithCustomButton(string buttonText, EventHandler eventHandler, InsertType insertType);
	}
}
