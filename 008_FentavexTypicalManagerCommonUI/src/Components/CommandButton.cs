/*
 * SimpleButton bound to a DelegateButtonCommand. Each click executes the command with a parameter
 * from the query function. Whenever the command raises CanExecuteChanged, the button recomputes
 * Enabled and Visible from it.
 */
using System;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Common.UI.Interfaces;

namespace Fentavex.TypicalManager.Common.UI.Components
{
	public sealed class CommandButton<T> : SimpleButton, ICommandButton where T : class
	{
		private DelegateButtonCommand<T> fCommand;
		private Func<T> fQueryCommandParameter;

		public CommandButton() { }

		public void BindCommand(DelegateButtonCommand<T> command)
		{
			BindCommand(command, null);
		}

		public void BindCommand(DelegateButtonCommand<T> command, Func<T> queryCommandParameter)
		{
			Argument.CheckNotNull(command, "command");
			fCommand = command;
			fQueryCommandParameter = queryCommandParameter ?? (() => default(T));
			Click += (sender, args) => { fCommand.Execute(fQueryCommandParameter()); };
			command.CanExecuteChanged += (sender, args) =>
			{
				Enabled = command.CanExecute(fQueryCommandParameter());
				Visible = command.IsVisible(fQueryCommandParameter());
			};
		}

		/// <summary>
		/// Valid only after BindCommand, since fCommand stays null until then.
		/// </summary>
		public void RaiseCanExecuteChanged() { fCommand.RaiseCanExecuteChanged(); }
	}
}
