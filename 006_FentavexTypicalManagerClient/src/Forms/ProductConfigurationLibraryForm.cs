/*
 * Library variant of the product configuration form. It adds Save, Save-and-close and Cancel
 * buttons through the shared button panel builder, and can add an attribute-relation button whose
 * enabled state callers switch later. It keeps the minimum size at two thirds of the working area
 * of the screen the form is on. That size is computed in the constructor and again on each move,
 * but only when the screen's device name differs from the last one seen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public sealed class ProductConfigurationLibraryForm : ProductConfigurationForm, IProductConfigurationLibraryForm
    {
        #region Fields

        private SimpleButton fRelationButton;

        /// <summary>
        /// Device name of the screen the current MinimumSize was computed for; it starts empty, so
        /// the first SetMinimumSize call compares against an empty name.
        /// </summary>
        private string fPreviousDeviceName;

        #endregion

        #region ProductConfigurationLibraryForm()

        public ProductConfigurationLibraryForm(IButtonPanelBuilder buttonPanelBuilder, IUserSettingService userSettingService)
            : base(buttonPanelBuilder, userSettingService, TmForms.ProductConfigurationLibraryForm)
        {
            fPreviousDeviceName = string.Empty;
            SetMinimumSize();
        }

        #endregion

        #region Interface implementation of IProductConfigurationLibraryForm

        void IProductConfigurationLibraryForm.AddShowAttributeRelationButton(EventHandler eventHandler)
        {
            // The builder hands back the created button through the out parameter into
            // fRelationButton, which EnabledAttributeRelationButton later reads.
            Controls.Add(ButtonPanelBuilder.WithCustomButton("Menu_Library_Attributes_ShowAttributeRelation".GetLocalizedString(), eventHandler, out fRelationButton).Build());
        }

        #endregion

        #region Methods

        protected override void SetButtons()
        {
            Controls.Add(ButtonPanelBuilder
                .WithSaveButton(SimpleButtonSaveClicked)
                .WithSaveAndCloseButton(SimpleButtonSaveAndCloseClicked)
                .WithCancelButton(SimpleButtonCancelClicked)
                .Build());
        }

        /// <summary>
        /// Relies on AddShowAttributeRelationButton having run first, because fRelationButton is
        /// assigned only there.
        /// </summary>
        public void EnabledAttributeRelationButton(bool enable)
        {
            fRelationButton.Enabled = enable;
        }

        protected override void OnLocationChanged(object sender, EventArgs e)
        {
            base.OnLocationChanged(sender, e);
            SetMinimumSize();
            // Raises the size-changed handling after the minimum may have changed, so layout
            // reacts to the new bound.
            OnSizeChanged(e);
        }

        private void SetMinimumSize()
        {
            if (IsDisposed)
            {
                return;
            }

            var screen = Screen.FromControl(this);

            // Moving within the same monitor returns here, so MinimumSize is recomputed only when
            // the form crosses to another screen.
            if (fPreviousDeviceName == screen.DeviceName)
            {
                return;
            }

            fPreviousDeviceName = screen.DeviceName;

            var workingArea = screen.WorkingArea;

            var screenWidth = workingArea.Width;
            var screenHeight = workingArea.Height;

            // Integer division happens before doubling: a 1920 by 1040 working area gives 640*2 =
            // 1280 wide and 346*2 = 692 high.
            var width = (screenWidth / 3) * 2;
            var height = (screenHeight / 3) * 2;

            MinimumSize = new System.Drawing.Size(width, height);
        }


        #endregion
    }
}
