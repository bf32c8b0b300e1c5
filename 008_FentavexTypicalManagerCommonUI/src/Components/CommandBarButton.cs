/*
 * Binds a DevExpress bar sub-item to a delegate-based command. After BindCommand stores the
 * command and a parameter query, every read of Enabled or Visibility calls the command with a
 * freshly queried parameter. Clicks execute the command with that parameter.
 * DelegateParentSubButtonCommand wraps three delegates: a missing visibility predicate means
 * visible, a missing can-execute predicate means disabled, and a missing execute action does
 * nothing.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
namespace Fentavex.TypicalManager.Common.UI.Components
{
	public sealed class CommandBarButtonSubItem : BarSubItem
	{
		private DelegateParentSubButtonCommand<IEnumerable<object>> fCommand;
		private Func<IEnumerable<object>> fQueryCommandParameter;

		public CommandBarButtonSubItem(BarManager manager, string caption) : this(manager, caption, BarShortcut.Empty)
		{
		}

		public CommandBarButtonSubItem(BarManager manager, string caption, BarShortcut shortcut) : base(manager, caption, -1)
		{
			ItemShortcut = shortcut;
		}

		public void BindCommand(DelegateParentSubButtonCommand<IEnumerable<object>> command)
		{
			BindCommand(command, null);
		}

		public void BindCommand(DelegateParentSubButtonCommand<IEnumerable<object>> command,
								Func<IEnumerable<object>> queryCommandParameter)
		{
			Argument.CheckNotNull(command, "command");
			fCommand = command;
			// Without a query, every call passes null as the command parameter.
			fQueryCommandParameter = queryCommandParameter ?? (() => null);
			if(fCommand != null)
			{
				// Each BindCommand call adds another click handler, and every such handler runs
				// the currently bound command.
				ItemClick += (sender, args) => { fCommand.Execute(fQueryCommandParameter()); };
			}
		}

		public override bool Enabled
		{
			// Until a command is bound this returns the stored base value; once one is bound, the
			// value passed to the setter no longer affects the getter.
			get { return fCommand?.CanExecute(fQueryCommandParameter()) ?? base.Enabled; }
			set { base.Enabled = value; }
		}

		public override BarItemVisibility Visibility
		{
			get { return GetVisibility(); }
			set { base.Visibility = value; }
		}

		private BarItemVisibility GetVisibility()
		{
			// Unbound items stay visible; Never is returned only when a bound command reports the
			// item invisible.
			if(!(fCommand?.IsVisible(fQueryCommandParameter()) ?? true))
			{
				return BarItemVisibility.Never;
			}

			return BarItemVisibility.Always;
		}

		private void ExecuteCommand(object sender, ItemClickEventArgs args) { fCommand.Execute(fQueryCommandParameter()); }
	}

	public sealed class DelegateParentSubButtonCommand<T> : ICommand<T>
	{
		private readonly Predicate<T> fIsVisible;
		private readonly Predicate<T> fCanExecute;
		private readonly Action<T> fExecute;

		public DelegateParentSubButtonCommand(Predicate<T> canExecute, Action<T> execute, Predicate<T> isVisible)
		{
			fCanExecute = canExecute;
			fExecute = execute;
			fIsVisible = isVisible;
		}

		public bool IsVisible(T parameter) { return fIsVisible == null || fIsVisible(parameter); }

		public bool CanExecute(T parameter) { return fCanExecute != null && fCanExecute(parameter); }

		public void Execute(T parameter) { fExecute?.Invoke(parameter); }

		public event EventHandler CanExecuteChanged;
	}
}
