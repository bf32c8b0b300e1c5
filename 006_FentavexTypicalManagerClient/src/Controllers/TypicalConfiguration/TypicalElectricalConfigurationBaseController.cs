/*
 * Shared controller for the electrical typical configuration panel, used by the library and
 * project variants. CreateUC must run first: it builds and stores the user control, and SetData
 * and SetDataReadonly do nothing until it has. SetData copies a TypicalElectricalConfigurationDto
 * into the control, decides each field's editability from the DTO and attaches change handlers.
 * The subclasses decide how "editable" or "fixed" maps onto the control. The X and Y offset
 * handlers here parse the control's value, write it into the Dto and save.
 */
using System;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.TypicalConfiguration
{
    /// <summary>
    /// Typical configuration DialogController.
    /// </summary>
    public abstract class TypicalElectricalConfigurationBaseController : BaseController, ITypicalElectricalConfigurationBaseController
    {
        /// <summary>
        /// Null until CreateUC runs; both SetData entry points check it.
        /// </summary>
        protected ITypicalElectricalConfigurationUC ConfigurationUC;
        /// <summary>
        /// Holds the DTO last passed to SetData or SetDataReadonly. The change handlers write into
        /// it, and restore the control from it when input does not parse.
        /// </summary>
        protected TypicalElectricalConfigurationDto Dto;

        protected abstract void SetOffSetsEditability(bool areOffSetsEditable);
        protected abstract void SetDimensionsEditability(bool areDimensionsEditable);
        protected abstract void SetDirectionEditability(bool isDirectionEditable);
        protected abstract void SetAllowPositionChangesEditability(bool isAllowPositionChangesEditable);
        protected abstract void SetStampEditability(bool isStampEditable);

        /// <summary>
        /// Instantiates a new instance of the typical configuration DialogController.
        /// </summary>
        protected TypicalElectricalConfigurationBaseController()
            : base(GuiView.TypicalConfigurationViewElectrical)
        {
        }

        ITypicalElectricalConfigurationUC ITypicalElectricalConfigurationBaseController.CreateUC()
        {
            ConfigurationUC = UserControlBuilder.BuildTypicalElectricalConfigurationUC();
            ConfigurationUC.Caption = Resources.Caption_ElectricalTypicalConfiguration;
            return ConfigurationUC;
        }

        void ITypicalElectricalConfigurationBaseController.SetDataReadonly(TypicalElectricalConfigurationDto dto)
        {
            if (ConfigurationUC == null)
                return;

            // This path sets every field fixed and does not call ClearEvents, SetEvents or
            // SetEditButtonVisibility.
            Dto = dto;
            SetData();
            SetOffSetsEditability(false);
            SetDimensionsEditability(false);
            SetDirectionEditability(false);
            SetAllowPositionChangesEditability(false);
            SetStampEditability(false);
        }

        /// <summary>
        /// Sets the current data.
        /// </summary>
        void ITypicalElectricalConfigurationBaseController.SetData(TypicalElectricalConfigurationDto dto)
        {
            if (ConfigurationUC == null)
                return;

            // Detaching first means the values pushed in below are not treated as user edits.
            // Removing an absent handler is a no-op, so the later SetEvents leaves exactly one
            // subscription per handler across repeated calls.
            ClearEvents();

            Dto = dto;
            SetData();

            // For definitions, the rules below make AllowPositionChanges and Stamp mutually
            // exclusive: with Direction Undefined only AllowPositionChanges is editable, and with
            // any other direction only Stamp is. A non-definition with AllowPositionChanges true
            // gets editable offsets only.
            SetOffSetsEditability(dto.AllowPositionChanges || dto.IsDefinition);
            SetDimensionsEditability(dto.IsDefinition);
            SetDirectionEditability(dto.IsDefinition);
            SetAllowPositionChangesEditability(
                dto.PlacementDirection == TypicalManager.Interface.BusinessLayer.Enum.Direction.Undefined &&
                dto.IsDefinition
            );
            SetStampEditability(
                dto.PlacementDirection != TypicalManager.Interface.BusinessLayer.Enum.Direction.Undefined &&
                dto.IsDefinition
            );
            SetEditButtonVisibility();
            SetEvents();
        }

        void ITypicalElectricalConfigurationBaseController.DisposeUC()
        {
            ConfigurationUC?.Dispose();
        }

        protected virtual void SetEditButtonVisibility()
        {
        }

        protected virtual void SetEvents()
        {
            ConfigurationUC.OffSetXChanged += OffSetXChanged;
            ConfigurationUC.OffSetYChanged += OffSetYChanged;
        }

        protected virtual void ClearEvents()
        {
            ConfigurationUC.OffSetXChanged -= OffSetXChanged;
            ConfigurationUC.OffSetYChanged -= OffSetYChanged;
        }

        private void OffSetXChanged(object sender, EventArgs e)
        {
            // TryParse uses the current culture. Text such as "abc" shows the error and resets the
            // control to Dto.OffSetX, leaving the DTO unchanged and saving nothing.
            if (!double.TryParse(ConfigurationUC.OffSetX.ToString(), out double parsedValue))
            {
                FormDialog.ShowErrorDialog("Invalid input for X-position");
                ConfigurationUC.SetOffSetX(Dto.OffSetX);
                return;
            }

            Dto.OffSetX = parsedValue;
            DoSaveAll();
        }

        private void OffSetYChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(ConfigurationUC.OffSetY.ToString(), out double parsedValue))
            {
                FormDialog.ShowErrorDialog("Invalid input for Y-position");
                ConfigurationUC.SetOffSetY(Dto.OffSetY);
                return;
            }

            Dto.OffSetY = parsedValue;
            DoSaveAll();
        }

        private void SetData()
        {
            ConfigurationUC.SetTypicalName(Dto.TypicalName);
            ConfigurationUC.SetOffSetX(Dto.OffSetX);
            ConfigurationUC.SetOffSetY(Dto.OffSetY);
            ConfigurationUC.SetWidth(Dto.Width);
            ConfigurationUC.SetHeight(Dto.Height);
            ConfigurationUC.SetPlacementDirection(Dto.PlacementDirection);
            ConfigurationUC.SetAllowPositionChanges(Dto.AllowPositionChanges);
            ConfigurationUC.SetStamp(Dto.Stamp);
        }
    }
}
