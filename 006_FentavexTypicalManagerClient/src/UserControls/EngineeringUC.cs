/*
 * Hosts a tab view of engineering grids below a fixed panel that holds the import/export button.
 * The host sets TabPagesControl, and the selected tab's control becomes ActiveView. The context
 * menu, command parameters and modified state all come from that view at the moment they are asked
 * for, while saving is passed on to the whole tab control.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The engineering grids of a project or library, one per tab, with the button that imports
    /// or exports their attribute values.
    /// </summary>
    public class EngineeringUC : EditableBaseUC, IEngineeringUC
    {
        public delegate void OnImportExport();

        private ITabViewUC fTabPagesControl;

        public EngineeringUC()
        {
            var buttons = new PanelControl { Dock = DockStyle.Top, Height = 32 };
            var importExport = new SimpleButton { Text = Resources.GetString("ImportExport"), Dock = DockStyle.Left, Width = 160 };
            importExport.Click += (sender, e) => ImportExportAttributes?.Invoke();
            buttons.Controls.Add(importExport);
            Controls.Add(buttons);
        }

        public event OnImportExport ImportExportAttributes;

        /// <summary>
        /// The grid of the selected tab.
        /// </summary>
        public IBaseGridUC ActiveView =>
            fTabPagesControl?.TabPages.ElementAtOrDefault(fTabPagesControl.SelectedPageIndex)?.Control as IBaseGridUC;

        public ITabViewUC TabPagesControl
        {
            get => fTabPagesControl;
            set
            {
                // Replacing the tab control removes the old one from Controls, so only one is ever
                // shown.
                if (fTabPagesControl is Control old)
                    Controls.Remove(old);
                fTabPagesControl = value;
                if (value is Control control)
                {
                    control.Dock = DockStyle.Fill;
                    Controls.Add(control);
                    // BringToFront moves the control to the front of the z-order, so it is docked
                    // last and fills the space below the button panel.
                    control.BringToFront();
                }
            }
        }

        /// <summary>
        /// The function reads the active view each time it is called, so it always returns the
        /// selection of the tab shown at that moment, or an empty sequence.
        /// </summary>
        public Func<IEnumerable<object>> QueryCommandParameter => () => ActiveView?.GetSelectedRecords()?.Cast<object>() ?? Enumerable.Empty<object>();

        public PopupMenu PopupMenu => (ActiveView as IContextMenuUC)?.PopupMenu;

        /// <summary>
        /// With no tab control there is nothing to save, so the save counts as successful.
        /// </summary>
        protected override bool DoSaveModifications() => fTabPagesControl?.SaveModifications() ?? true;

        /// <summary>
        /// Only the selected tab's view is checked; edits in other tabs do not count here.
        /// </summary>
        protected override bool GetIsModified() => (ActiveView as IEditableBaseUC)?.IsModified ?? false;
    }
}
