/*
 * Shows a collection in an editable grid and lets the user pick a count, an optional start value
 * and an optional step, then passes them with the collection to whoever handles OnSetValues. The
 * constructor stores the collection and grid fields before InitializeView, because that method
 * configures the grid from them. The count and step checks run only when Set Values is clicked. OK
 * closes the dialog only when the grid's data validates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms; 
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using StringTexts = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class MultiplyObjectTypeForm : BaseOKCancelForm
    {
        /// <summary>
        /// Created in InitializeView and configured from fCollection and fGridFields, so it is null
        /// until the constructor has run that method.
        /// </summary>
        BaseGridUC fBaseGridUCObjectTypes;
        object fCollection;
        /// <summary>
        /// Upper bound used by ValidCount; it stays 0 until MaximumAmount is set, and until then
        /// any count above zero is rejected.
        /// </summary>
        int fMaxValue;
        readonly List<GridField> fGridFields;
        readonly bool fStepEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiplyObjectTypeForm"/> class.
        /// </summary>
        /// <param name="tmForm">The tm form.</param>
        /// <param name="collection">The collection.</param>
        /// <param name="gridFields">The grid fields.</param>
        /// <param name="viewMode">The view mode.</param>
        /// <param name="initialAmount">The initial amount.</param>
        /// <param name="stepEnabled">if set to <c>true</c> [step enabled].</param>
        public MultiplyObjectTypeForm(TmForms tmForm, object collection, 
            List<GridField> gridFields, GuiView viewMode, int initialAmount, bool stepEnabled)
            : base(tmForm)
        {
            InitializeComponent();

            // These must be assigned before InitializeView, which reads fCollection and
            // fGridFields to configure the grid.
            fCollection = collection;
            fGridFields = gridFields;
            fStepEnabled = stepEnabled;

            InitCounter(initialAmount);
            InitializeView(viewMode, stepEnabled);
        }

        /// <summary>
        /// Handles the <see cref="E:SetValues" /> event.
        /// </summary>
        internal event MultiplyObjectSetValuesEventHandler OnSetValues;

        /// <summary>
        /// Gets the collection.
        /// </summary>
        /// <value>
        /// The collection.
        /// </value>
        public object Collection
        {
            get { return fCollection; }
        }

        /// <summary>
        /// Gets or sets the maximum amount.
        /// </summary>
        /// <value>
        /// The maximum amount.
        /// </value>
        public int MaximumAmount
        {
            get { return fMaxValue; }
            set
            {
                fMaxValue = value;
                // Keeps the spin editor's own limit the same as the bound that ValidCount checks.
                spinEditCounter.Properties.MaxValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum amount.
        /// </summary>
        /// <value>
        /// The minimum amount.
        /// </value>
        public int MinimumAmount
        {
            get { return (int)spinEditCounter.Properties.MinValue; }
            set { spinEditCounter.Properties.MinValue = value; }
        }

        /// <summary>
        /// Handles the refresh data.
        /// </summary>
        public void RefreshData(object collection)
        {
            fCollection = collection;
            // Replacing the stored collection also means later OnSetValues events carry the new
            // collection.
            fBaseGridUCObjectTypes.GridController.Reload(fCollection);
        }

        void InitCounter(int initialAmount)
        {
            spinEditCounter.Value = initialAmount;
        }

        void InitializeView(GuiView viewMode, bool stepEnabled)
        {
            // create basegriduserControl
            fBaseGridUCObjectTypes = new BaseGridUC(viewMode) { CancelAllOnEscape = false }; 
            fBaseGridUCObjectTypes.GridController.Configure(fCollection, fGridFields);
            fBaseGridUCObjectTypes.ShowDetails = false;
            fBaseGridUCObjectTypes.ShowDeletingButton = false;
            // With auto save and row validation off, grid input is checked only by ValidData in
            // ButtonOKClick.
            fBaseGridUCObjectTypes.AutoSave = false;
            fBaseGridUCObjectTypes.AutoValidateRow = false;

            panelControlCollection.Controls.Add(fBaseGridUCObjectTypes);

            // When step input is hidden, fStepEnabled is also false, so ValidStartValue skips its
            // checks and the step count sent stays 0.
            panelControlStep.Visible = stepEnabled;
        }

        /// <summary>
        /// Buttons the OK click.
        /// </summary>
        protected override void ButtonOKClick()
        {
            // first validate the user control input
            if (fBaseGridUCObjectTypes.ValidData())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                FormDialog.ShowErrorDialog(StringTexts.Input_ValueIsInvalid);
        }

        private void MultiplyObjectTypeForm_Shown(object sender, EventArgs e)
        {
            fBaseGridUCObjectTypes.SetInEditMode();
            spinEditCounter.Focus();
        }

        private void simpleButtonSetValues_Click(object sender, EventArgs e)
        {
            int stepCount = 0;

            // For example, with MaximumAmount 10, a count of 12 shows the warning with 10 filled
            // in, and nothing is raised.
            if (!ValidCount())
            {
                FormDialog.ShowWarningDialog(string.Format(StringTexts.Warning_MaximumAmountExceeded, fMaxValue));
                return;
            }

            if (!ValidStartValue())
            {
                FormDialog.ShowWarningDialog(StringTexts.Warning_StartValueNotNumeric);
                return;
            }

            // With no subscriber, a click that passes both checks does nothing.
            if (OnSetValues != null)
            {
                // By this point ValidStartValue has already parsed this text as an int, so the
                // conversion does not throw.
                if (fStepEnabled && !string.IsNullOrEmpty(textEditStepCount.Text))
                    stepCount = Convert.ToInt32(textEditStepCount.Text);

                MultiplyObjectSetValuesEventArgs e1 = new MultiplyObjectSetValuesEventArgs((int)spinEditCounter.Value, textEditStartValue.Text, stepCount, fCollection);
                OnSetValues(this, e1);
            }
        }

        /// <summary>
        /// Validations the count.
        /// </summary>
        bool ValidCount()
        {
            return Convert.ToInt32(spinEditCounter.Value) <= fMaxValue;
        }

        /// <summary>
        /// Validations the start value.
        /// </summary>
        bool ValidStartValue()
        {
            // When step input is disabled or the step text is empty, the start value is not
            // checked at all.
            if (fStepEnabled && !string.IsNullOrEmpty(textEditStepCount.Text))
            {
                int tryValue;

                if (!int.TryParse(textEditStepCount.Text, out tryValue))
                    return false;

                // A step below 1, such as "0" or "-2", returns true without the start value being
                // parsed.
                if (tryValue < 1)
                    return true;

                // Only a step of 1 or more requires the start value to be an integer; for example
                // step "5" with start "A1" fails.
                if (!int.TryParse(textEditStartValue.Text, out tryValue))
                    return false;
            }

            return true;
        }
    }
}
