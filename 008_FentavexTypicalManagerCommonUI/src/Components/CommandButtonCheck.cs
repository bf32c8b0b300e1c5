/*
 * Binds a DevExpress bar check item to a command object built from delegates, so the item's
 * checked, enabled and visible states come from the command each time they are read rather than
 * from stored values. BindCommand stores the command and a parameter supplier, then hooks
 * ItemClick so that a click runs Execute with a freshly supplied parameter. The Down, Enabled and
 * Visibility getters pass the same supplier's result to the command's predicates.
 * DelegateSubButtonCommand holds the four delegates and decides what a missing delegate means.
 */
#region Libraries

using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;

#endregion

namespace Fentavex.TypicalManager.Common.UI.Components
{
    public class CommandBarButtonCheckItem : BarCheckItem
    {
        private DelegateSubButtonCommand<IEnumerable<object>> fCommand;
        private Func<IEnumerable<object>> fQueryCommandParameter;

        public CommandBarButtonCheckItem(BarManager manager, string caption) : base(manager)
        {
            SetCaption(caption);
        }

        private void SetCaption(string caption)
        {
            Caption = caption;
        }

        public void BindCommand(DelegateSubButtonCommand<IEnumerable<object>> command)
        {
            BindCommand(command, null);
        }

        public void BindCommand(DelegateSubButtonCommand<IEnumerable<object>> command,
            Func<IEnumerable<object>> queryCommandParameter)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));

            fCommand = command;
            // A null supplier is replaced by one returning null, so the getters and the click
            // handler can call it without a check.
            fQueryCommandParameter = queryCommandParameter ?? (() => null);

            if (fCommand != null)
            {
                // Each BindCommand call adds one more click handler; the handler reads fCommand
                // and fQueryCommandParameter when it runs, so it uses the most recently bound
                // pair.
                ItemClick += delegate(object sender, ItemClickEventArgs args)
                {
                    fCommand.Execute(fQueryCommandParameter());
                };
            }
        }

        public override bool Down
        {
            // Before binding, fCommand is null and the base value is returned; after binding, the
            // command decides, and a value written through the setter is kept on the base but no
            // longer returned.
            get => fCommand?.IsChecked(fQueryCommandParameter()) ?? base.Down;
            set => base.Down = value;
        }

        public override bool Enabled
        {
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
            // The ?? binds tighter than ?:, so an unbound item gives null ?? true, which is true
            // and yields Always; a bound command whose predicate returns false yields Never.
            return fCommand?.IsVisible(fQueryCommandParameter()) ?? true ?
                BarItemVisibility.Always :
                BarItemVisibility.Never;
        }
    }
    
    public sealed class DelegateSubButtonCommand<T> : ICommand<T>
    {
        private readonly Predicate<T> fIsVisible;
        private readonly Predicate<T> fCanExecute;
        private readonly Predicate<T> fIsChecked;
        private readonly Action<T> fExecute;

        public DelegateSubButtonCommand(Predicate<T> canExecute, Action<T> execute, Predicate<T> isVisible, Predicate<T> isChecked)
        {
            fCanExecute = canExecute;
            fExecute = execute;
            fIsVisible = isVisible;
            fIsChecked = isChecked;
        }

        /// <summary>
        /// A missing visibility predicate means visible, a missing can-execute predicate means
        /// disabled, and a missing checked predicate means unchecked.
        /// </summary>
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

        public bool IsChecked(T parameter)
        {
            return fIsChecked?.Invoke(parameter)??false;
        } 

        public event EventHandler CanExecuteChanged;
    }
}
