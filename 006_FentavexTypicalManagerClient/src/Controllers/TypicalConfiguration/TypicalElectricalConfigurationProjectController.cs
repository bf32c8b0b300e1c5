/*
 * Project variant of the electrical typical configuration controller, where only the position can
 * change. Every field stays fixed whatever the base computes. The offset rule instead enables or
 * disables an Edit Position button, which SetEditButtonVisibility makes visible during SetData.
 * Clicking it opens TypicalPositionForm with the current offsets and writes the confirmed values
 * into the control.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Client.Interfaces;


namespace Fentavex.TypicalManager.Client.Controllers.TypicalConfiguration
{
    /// <summary>
    /// Project typical configuration DialogController.
    /// </summary>
    public class TypicalElectricalConfigurationProjectController : TypicalElectricalConfigurationBaseController,
        ITypicalElectricalConfigurationProjectController
    {
        /// <summary>
        /// Receives AllowPositionChanges || IsDefinition from SetData and false from
        /// SetDataReadonly, and toggles the button instead of the offset fields.
        /// </summary>
        protected override void SetOffSetsEditability(bool areOffSetsEditable)
        {
            if (areOffSetsEditable)
                ConfigurationUC.SetEditPositionButtonEnabled();
            else
                ConfigurationUC.SetEditPositionButtonDisabled();
        }

        /// <summary>
        /// The argument is ignored, so dimensions stay fixed; the next three overrides do the same
        /// for direction, AllowPositionChanges and stamp.
        /// </summary>
        protected override void SetDimensionsEditability(bool areDimensionsEditable)
        {
            ConfigurationUC.SetDimensionsFixed();
        }

        protected override void SetDirectionEditability(bool isDirectionEditable)
        {
            ConfigurationUC.SetDirectionFixed();
        }

        protected override void SetAllowPositionChangesEditability(bool isAllowPositionChangesEditable)
        {
            ConfigurationUC.SetAllowPositionChangesFixed();
        }

        protected override void SetStampEditability(bool isStampEditable)
        {
            ConfigurationUC.SetStampFixed();
        }

        protected override void SetEditButtonVisibility()
        {
            ConfigurationUC.SetEditPositionButtonVisible();
        }

        protected override void SetEvents()
        {
            base.SetEvents();
            ConfigurationUC.ButtonEditClicked += ButtonEditClicked;
        }

        protected override void ClearEvents()
        {
            base.ClearEvents();
            ConfigurationUC.ButtonEditClicked -= ButtonEditClicked;
        }

        /// <summary>
        /// Current offsets that do not parse throw InvalidArgumentException before any form opens.
        /// </summary>
        private void ButtonEditClicked(object sender, EventArgs e)
        {
            if (!double.TryParse(ConfigurationUC.OffSetX.ToString(), out double offSetX))
            {
                throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Invalid input for X-position");
            }

            if (!double.TryParse(ConfigurationUC.OffSetY.ToString(), out double offSetY))
            {
                throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Invalid input for Y-position");
            }
            
            // The using block disposes the form after the dialog closes. Cancel or any other
            // non-OK result leaves the control untouched.
            using (TypicalPositionForm form = new TypicalPositionForm(offSetX, offSetY))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                double xPosition = form.XPosition;
                double yPosition = form.YPosition;

                // Only the control is updated here. Dto and saving are handled only by the base
                // OffSetXChanged and OffSetYChanged handlers.
                ConfigurationUC.SetOffSetX(xPosition);
                ConfigurationUC.SetOffSetY(yPosition);
            }
        }
    }
}
