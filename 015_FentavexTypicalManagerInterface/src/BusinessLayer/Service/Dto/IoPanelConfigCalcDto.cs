using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto
{
    /// <summary>
    /// Configuration status of an I/O panel product; HasValidConfig null means no configuration.
    /// </summary>
    public class IoPanelConfigCalcDto
    {
        public GuiPresentationType GuiPresentationType { get; set; }
        public bool? HasValidConfig { get; set; }
        public bool AllChildrenHaveValidConfig { get; set; }
    }
}
