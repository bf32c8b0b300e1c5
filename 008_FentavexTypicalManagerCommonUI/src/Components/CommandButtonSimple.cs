/*
 * Binds a DevExpress bar button to a command of delegates, so its enabled and visible states are
 * asked of the command on every read and a click runs the command. BindCommand keeps the command
 * and a parameter supplier and subscribes to ItemClick. The Enabled and Visibility getters call
 * that same supplier, so each query and each execution gets a freshly computed parameter.
 * DelegateButtonCommand can also raise CanExecuteChanged on demand for listeners of that event.
 */
#region Libraries

using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;

#endregion

namespace Fentavex.TypicalManager.Common.UI.Components
{
    public sealed class CommandBarButtonItem : BarButtonItem
    {
        private DelegateButtonCommand<IEnumerable<object>> fCommand;
        private Func<IEnumerable<object>> fQueryCommandParameter;

        /// <summary>
        /// Passes BarShortcut.Empty, so the item has no keyboard shortcut unless the three-argument
        /// overload is used.
        /// </summary>
        public CommandBarButtonItem(BarManager manager, string caption)
            : this(manager, caption, BarShortcut.Empty)
        {
        }

        public CommandBarButtonItem(BarManager manager, string caption, BarShortcut shortcut) : base(manager, caption, -1)
        {
            ItemShortcut = shortcut;
        }

        public void BindCommand(DelegateButtonCommand<IEnumerable<object>> command)
        {
            BindCommand(command, null);
        }

        public void BindCommand(DelegateButtonCommand<IEnumerable<object>> command,
            Func<IEnumerable<object>> queryCommandParameter)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));

            fCommand = command;
            // A null supplier becomes one that returns null, so later calls never need a check.
            fQueryCommandParameter = queryCommandParameter ?? (() => null);

            if (fCommand != null)
            {
                ItemClick += (sender, args) =>
                {
                    fCommand.Execute(fQueryCommandParameter());
                };
            }
        }

        public override bool Enabled
        {
            // Once a command is bound, CanExecute decides; a command built with a null canExecute
            // predicate returns false, so the button stays disabled.
            get => fCommand?.CanExecute(fQueryCommandParameter()) ?? base.Enabled;
            set => base.Enabled = value;
        }

        public override BarItemVisibility Visibility
        {
            get => GetVisibility();
            set => base.Visibility = value;
        }

        private BarItemVisibility GetVisibility()
        {
            // Unbound, null ?? true gives Always; bound, the command's IsVisible result picks
            // Always or Never, and that result is true when the command has no visibility
            // predicate.
            return fCommand?.IsVisible(fQueryCommandParameter()) ?? true ?
                BarItemVisibility.Always :
                BarItemVisibility.Never;
        }
    }

    public sealed class DelegateButtonCommand<T> : ICommand<T>
    {
        private readonly Predicate<T> fIsVisible;
        private readonly Predicate<T> fCanExecute;
        private readonly Action<T> fExecute;

        public DelegateButtonCommand(Predicate<T> canExecute, Action<T> execute, Predicate<T> isVisible)
        {
            fCanExecute = canExecute;
            fExecute = execute;
            fIsVisible = isVisible;
        }

        public bool IsVisible(T parameter)
        {
            return fIsVisible == null || fIsVisible(parameter);
        }

        public bool CanExecute(T parameter)
        {
            return fCanExecute != null && fCanExecute(parameter);
        }

        public void Execute(T parameter)
        {
            fExecute?.Invoke(parameter);
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Lets the owner notify CanExecuteChanged subscribers after the conditions behind
        /// CanExecute change; nothing in these classes calls it.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
