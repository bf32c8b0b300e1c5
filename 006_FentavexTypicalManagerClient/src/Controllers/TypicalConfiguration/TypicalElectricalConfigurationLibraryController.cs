/*
 * Library variant of the electrical typical configuration controller, where every field can become
 * editable. Each Set...Editability override switches the matching control between its Editable and
 * Fixed states. On top of the base offset handlers, it attaches Changed handlers for width,
 * height, direction, allow-position-changes and stamp. Each one parses the control value, stores
 * it through a DTO setter and calls DoSaveAll. It also attaches two Changing handlers that run
 * before a direction or allow-position-changes edit takes effect and may cancel it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Client.Interfaces;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.TypicalConfiguration
{
    /// <summary>
    /// Library typical configuration DialogController.
    /// </summary>
    public class TypicalElectricalConfigurationLibraryController : TypicalElectricalConfigurationBaseController,
        ITypicalElectricalConfigurationLibraryController
    {
        protected override void SetOffSetsEditability(bool areOffSetsEditable)
        {
            if (areOffSetsEditable)
                ConfigurationUC.SetOffSetsEditable();
            else
                ConfigurationUC.SetOffSetsFixed();
        }

        protected override void SetDimensionsEditability(bool areDimensionsEditable)
        {
            if (areDimensionsEditable)
                ConfigurationUC.SetDimensionsEditable();
            else
                ConfigurationUC.SetDimensionsFixed();
        }

        protected override void SetDirectionEditability(bool isDirectionEditable)
        {
            if (isDirectionEditable)
                ConfigurationUC.SetDirectionEditable();
            else
                ConfigurationUC.SetDirectionFixed();
        }

        protected override void SetAllowPositionChangesEditability(bool isAllowPositionChangesEditable)
        {
            if (isAllowPositionChangesEditable)
                ConfigurationUC.SetAllowedPositionChangesEditable();
            else
                ConfigurationUC.SetAllowPositionChangesFixed();
        }

        protected override void SetStampEditability(bool isStampEditable)
        {
            if (isStampEditable)
                ConfigurationUC.SetStampEditable();
            else
                ConfigurationUC.SetStampFixed();
        }

        /// <summary>
        /// Calls base first so the offset handlers are attached too. ClearEvents below removes the
        /// same set in the same way, which SetData relies on to avoid duplicate handlers.
        /// </summary>
        protected override void SetEvents()
        {
            base.SetEvents();
            ConfigurationUC.WidthChanged += WidthChanged;
            ConfigurationUC.HeightChanged += HeightChanged;
            ConfigurationUC.DirectionChanged += DirectionChanged;
            ConfigurationUC.AllowPositionChangesChanged += AllowPositionChangesChanged;
            ConfigurationUC.StampChanged += StampChanged;
            ConfigurationUC.DirectionChanging += DirectionChanging;
            ConfigurationUC.AllowPositionChangesChanging += AllowPositionChangesChanging;
        }

        protected override void ClearEvents()
        {
            base.ClearEvents();
            ConfigurationUC.WidthChanged -= WidthChanged;
            ConfigurationUC.HeightChanged -= HeightChanged;
            ConfigurationUC.DirectionChanged -= DirectionChanged;
            ConfigurationUC.AllowPositionChangesChanged -= AllowPositionChangesChanged;
            ConfigurationUC.StampChanged -= StampChanged;
            ConfigurationUC.DirectionChanging -= DirectionChanging;
            ConfigurationUC.AllowPositionChangesChanging -= AllowPositionChangesChanging;
        }

        private void WidthChanged(object sender, EventArgs e)
        {
            // Follows the base offset handlers, but the DTO is updated through SetWidth rather
            // than a property assignment. A value that does not parse shows the error and puts
            // Dto.Width back into the control.
            if (!double.TryParse(ConfigurationUC.Width.ToString(), out double parsedValue))
            {
                FormDialog.ShowErrorDialog("Invalid input for Width");
                ConfigurationUC.SetWidth(Dto.Width);
                return;
            }

            Dto.SetWidth(parsedValue);
            DoSaveAll();
        }

        private void HeightChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(ConfigurationUC.Height.ToString(), out double parsedValue))
            {
                FormDialog.ShowErrorDialog("Invalid input for Height");
                ConfigurationUC.SetHeight(Dto.Height);
                return;
            }

            Dto.SetHeight(parsedValue);
            DoSaveAll();
        }

        private void DirectionChanged(object sender, EventArgs e)
        {
            // Parses the direction's text form back into Direction. On failure it restores the
            // DTO's PlacementDirection in the control and saves nothing.
            if (!Enum.TryParse(ConfigurationUC.Direction.ToString(), out Direction parsedValue))
            {
                FormDialog.ShowErrorDialog("Invalid input for Direction");
                ConfigurationUC.SetPlacementDirection(Dto.PlacementDirection);
                return;
            }

            Dto.SetPlacementDirection(parsedValue);
            DoSaveAll();
        }

        private void AllowPositionChangesChanged(object sender, EventArgs e)
        {
            if (!bool.TryParse(ConfigurationUC.AllowPositionChanges.ToString(), out bool parsedValue))
            {
                FormDialog.ShowErrorDialog("Invalid input for Allow position changes");
                ConfigurationUC.SetAllowPositionChanges(Dto.AllowPositionChanges);
                return;
            }

            Dto.SetAllowPositionChanges(parsedValue);
            DoSaveAll();
        }

        private void StampChanged(object sender, EventArgs e)
        {
            // IsStamp's text must parse as a bool, that is "True" or "False" in any letter case;
            // otherwise the DTO's Stamp is put back into the control.
            if (!bool.TryParse(ConfigurationUC.IsStamp.ToString(), out bool parsedValue))
            {
                FormDialog.ShowErrorDialog("Invalid input for Stamp");
                ConfigurationUC.SetStamp(Dto.Stamp);
                return;
            }

            Dto.SetStamp(parsedValue);
            DoSaveAll();
        }

        /// <summary>
        /// Keeps the control in line with the editability rules in SetData as the user picks a
        /// direction, before the new value is committed. Unparseable new values throw
        /// InvalidArgumentException instead of showing a dialog.
        /// </summary>
        private void DirectionChanging(object sender, ChangingEventArgs e)
        {
            if (!Enum.TryParse(e.NewValue.ToString(), out Direction newValue))
            {
                throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Invalid input for Direction");
            }

            // For any defined direction, the AllowPositionChanges checkbox is cleared first. If
            // the DTO does not allow position changes, that checkbox is fixed, Stamp becomes
            // editable and the direction change goes ahead. If the DTO does allow them, the
            // direction change is cancelled.
            if (newValue != Direction.Undefined)
            {
                ConfigurationUC.SetAllowPositionChanges(false);
                if (!Dto.AllowPositionChanges)
                {
                    ConfigurationUC.SetAllowPositionChangesFixed();
                    ConfigurationUC.SetStampEditable();
                    return;
                }
                e.Cancel = true;
                return;
            }
        
            // Returning to Undefined reverses the swap: AllowPositionChanges becomes editable and
            // Stamp becomes fixed.
            ConfigurationUC.SetAllowedPositionChangesEditable();
            ConfigurationUC.SetStampFixed();
        }

        /// <summary>
        /// Parses the proposed checkbox value and the current X and Y offsets, and throws if any of
        /// them does not parse. It then cancels the change unless the user confirms the warning.
        /// </summary>
        private void AllowPositionChangesChanging(object sender, ChangingEventArgs e)
        {
            if (!bool.TryParse(e.NewValue.ToString(), out bool newValue))
            {
                throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Invalid input for Allow position changes");
            }

            if (!double.TryParse(ConfigurationUC.OffSetX.ToString(), out double offSetX))
            {
                throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Invalid input for X-position");
            }

            if (!double.TryParse(ConfigurationUC.OffSetY.ToString(), out double offSetY))
            {
                throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Invalid input for Y-position");
            }

            e.Cancel = IsChangeAllowPositionChangesCanceled(newValue,  offSetX, offSetY);
        }

        /// <summary>
        /// Checking uses a fixed warning, while unchecking formats the current offsets into the
        /// warning text, so offsets 10 and 5 appear in that message. The change is cancelled for
        /// any dialog result other than OK.
        /// </summary>
        private bool IsChangeAllowPositionChangesCanceled(bool allowPositionChangesNewValue, double offSetX, double offSetY)
        {
            var message = allowPositionChangesNewValue
                ? Resources.Warning_CheckingTypicalElectrical_AllowPositionChanges
                : string.Format(Resources.Warning_UnCheckingTypicalElectrical_AllowPositionChanges, offSetX, offSetY);

            return !DialogResult.OK.Equals(FormDialog.ShowWarningCancelableDialog(message));
        }
    }
}
