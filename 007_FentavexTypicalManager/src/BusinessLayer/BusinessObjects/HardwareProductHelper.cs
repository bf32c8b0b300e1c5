using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Kinds of the hardware products of a project.
    /// </summary>
    public static class HardwareProductHelper
    {
        /// <summary>
        /// A station: the top of a hardware structure, its units and their modules standing beneath it.
        /// </summary>
        public static bool IsHardware(HardwareProduct hardwareProduct) => hardwareProduct.IoModuleLibrary is IIoStation;
    }
}
