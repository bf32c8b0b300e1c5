/*
 * Holds two check boxes for the engineering grid view switches. Both report any change through one
 * OnValueChanged event, and the host reads ShowAllRows and ShowAllColumns afterwards to see which
 * one changed.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// The two view switches of the engineering grids: all rows and all columns, or only the used ones.
    /// </summary>
    public class EngineeringSettingsUC : BaseUC
    {
        private readonly CheckEdit fShowAllRows = new CheckEdit { Text = Resources.GetString("ShowAllRows"), Dock = DockStyle.Top };
        private readonly CheckEdit fShowAllColumns = new CheckEdit { Text = Resources.GetString("ShowAllColumns"), Dock = DockStyle.Top };

        public EngineeringSettingsUC()
        {
            Caption = Resources.GetString(App.ResourceKeys.Caption_EngineeringSettings);
            // Both boxes raise the same event, and setting either property in code raises it too
            // whenever the checked state actually changes.
            fShowAllRows.CheckedChanged += (sender, e) => OnValueChanged?.Invoke(this, EventArgs.Empty);
            fShowAllColumns.CheckedChanged += (sender, e) => OnValueChanged?.Invoke(this, EventArgs.Empty);
            // The rows box is added last, so it is docked first and appears above the columns box.
            Controls.Add(fShowAllColumns);
            Controls.Add(fShowAllRows);
        }

        public event EventHandler OnValueChanged;

        public bool ShowAllRows { get => fShowAllRows.Checked; set => fShowAllRows.Checked = value; }

        public bool ShowAllColumns { get => fShowAllColumns.Checked; set => fShowAllColumns.Checked = value; }
    }
}
