/*
 * Works on groups of user controls: it saves their pending edits, reports whether any edits are
 * unsaved, detaches persistent controls from their parents and disposes the others. A control
 * counts as persistent when it is an IPersistentUC whose IsPersistentUC flag is true. Persistent
 * controls are detached rather than disposed, and DisposeUserControls skips them.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Utils
{
    public sealed class UserControlHelper : IUserControlHelper
    {
        bool IUserControlHelper.SaveLastModifications(IEnumerable<IBaseUC> userControls) => SaveLastModifications(userControls);

        /// <summary>
        /// Null gives false. Otherwise the result is true as soon as one editable control reports
        /// IsModified.
        /// </summary>
        bool IUserControlHelper.DataIsModified(IEnumerable<IBaseUC> baseUCs) => (baseUCs != null) && baseUCs.Any(DataIsModified);

        void IUserControlHelper.RemovePersistentUserControlFromParent(System.Collections.IEnumerable controls) => RemovePersistentUCFromParent(controls);

        public static void RemovePersistentUserControlFromParent(System.ComponentModel.IContainer components)
        {
            if (components == null)
            {
                return;
            }

            foreach (var control in components.Components.OfType<System.Windows.Forms.Control>())
            {
                RemovePersistentControlFromParent(control);

                // The container removal tests only for the interface, so an IPersistentUC whose
                // flag is false is still removed from the container but stays in its parent.
                if (control is IPersistentUC)
                {
                    components.Remove(control);
                }
            }
        }

        private static void RemovePersistentControlFromParent(System.Windows.Forms.Control control)
        {
            // Only a persistent BaseUC that has a parent is removed. The recursion stops at a
            // persistent control, so its children stay with it.
            if (IsPersistentUC(control))
            {
                (control as BaseUC)?.Parent?.Controls.Remove(control);
            }
            else
            {
                // The children are copied to a list first, because removing a child changes
                // Controls while the loop runs.
                foreach (System.Windows.Forms.Control subControl in control.Controls.Cast<System.Windows.Forms.Control>().ToList())
                {
                    RemovePersistentControlFromParent(subControl);
                }
            }
        }

        internal static void DisposeUserControls(IEnumerable<IBaseUC> userControls)
        {
            // Persistent controls are left alive; every other control is disposed.
            foreach (var userControl in userControls.Where(x => !IsPersistentUC(x)))
            {
                userControl.Dispose();
            }
        }

        private static bool IsPersistentUC(object control) => control is IPersistentUC persistentUC && persistentUC.IsPersistentUC;

        private static void RemovePersistentUCFromParent(System.Collections.IEnumerable controls)
        {
            if (controls == null)
            {
                return;
            }

            foreach (System.Windows.Forms.Control control in controls.Cast<System.Windows.Forms.Control>().ToList())
            {
                RemovePersistentControlFromParent(control);
            }
        }

        private bool SaveLastModifications(IEnumerable<IBaseUC> userControls)
        {
            if (userControls != null)
            {
                // All stops at the first false. A SaveModifications call that fails leaves later
                // controls unsaved and makes the result false. Unmodified controls count as
                // success, and an empty or null list gives true.
                return userControls.OfType<IEditableBaseUC>()
                                   .All(userControl => !userControl.IsModified || userControl.SaveModifications());
            }

            return true;
        }

        private bool DataIsModified(IBaseUC baseUC) => (baseUC is IEditableBaseUC editableBaseUC) && editableBaseUC.IsModified;
    }
}
