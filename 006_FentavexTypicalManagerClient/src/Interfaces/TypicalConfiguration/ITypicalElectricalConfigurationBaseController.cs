/*
 * Contract for a controller that creates a typical electrical configuration user control, fills it
 * from a DTO in editable or read-only form, and disposes it.
 */
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;

namespace Fentavex.TypicalManager.Client.Interfaces.TypicalConfiguration;

internal interface ITypicalElectricalConfigurationBaseController
{
    ITypicalElectricalConfigurationUC CreateUC();

    void SetData(TypicalElectricalConfigurationDto dto);
    
    void SetDataReadonly(TypicalElectricalConfigurationDto dto);

    void DisposeUC();
}
