/*
 * A user control that shows a colour swatch, a caption and a filter label next to a checkbox, and
 * reports when the checkbox changes state. The properties read and write the designer-created
 * controls directly. Clicking the filter label flips the checkbox, and every change of the
 * checkbox raises FilterCheckedChanged with its new state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Common.UI.Components
{
    public partial class FilterItem : UserControl
    {
        #region Constructor
        public FilterItem()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it subscribes to controls that
            // InitializeComponent creates.
            SetEvents();
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised for user clicks and for setting Checked in code, but only when the value actually
        /// changes.
        /// </summary>
        public event EventHandler<FilterItemCheckChangedEventArgs> FilterCheckedChanged;
        #endregion

        #region Properties
        public string Caption
        {
            get => labelCaption.Text;
            set => labelCaption.Text = value;
        }
        public string FilterText
        {
            get => labelFilterText.Text;
            set => labelFilterText.Text = value;
        }
        public Color FilterColor
        {
            get => labelControlColor.BackColor;
            set => labelControlColor.BackColor = value;
        }
        public bool ShowFilterCheckbox
        {
            get => checkBoxFilter.Visible;
            set => checkBoxFilter.Visible = value;
        }
        public bool Checked
        {
            get => checkBoxFilter.Checked;
            set => checkBoxFilter.Checked = value;
        }
        #endregion
        
        #region Methods
        private void SetEvents()
        {
            checkBoxFilter.CheckedChanged += CheckBoxFilter_CheckedChanged;
            labelFilterText.Click += LabelFilterText_Click;
        }

        public void SetAppearanceHovered()
        {
            // The underlined font keeps the control's current font name and point size and applies
            // only while the label is hovered.
            labelFilterText.AppearanceHovered.Font = new Font(this.Font.Name, this.Font.SizeInPoints, FontStyle.Underline);
        }
        #endregion

        #region Events metods
        private void LabelFilterText_Click(object sender, EventArgs e)
        {
            // The label toggles the checkbox even while ShowFilterCheckbox hides it, so the event
            // still fires.
            checkBoxFilter.Checked = !checkBoxFilter.Checked;
        }

        private void CheckBoxFilter_CheckedChanged(object sender, EventArgs e)
        {
            FilterCheckedChanged?.Invoke(this, new FilterItemCheckChangedEventArgs(checkBoxFilter.Checked));
        }
        #endregion
    }
}
