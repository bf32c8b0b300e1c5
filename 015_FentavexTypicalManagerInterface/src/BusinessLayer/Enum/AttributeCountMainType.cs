namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    /// <summary>
    /// The values are explicit numbers. None is 0, so it is the default value of this enum.
    /// </summary>
    public enum AttributeCountMainType
    {
        None = 0,
        ProjectStructure = 1,
        ModuleIo = 2,
        ModuleDocument = 3,
        ModuleLogical = 4,
        ModuleScada = 5,
        ModuleElectrical = 6,
        IOPosition = 7,
        IOHardwareStructure = 8,
        HardwareStructureCount = IOHardwareStructure,
        // The attribute definition helpers' names for the same counts.
        CountProjectStructure = ProjectStructure, CountHardwareStructure = IOHardwareStructure, CountIOPosition = IOPosition,
        CountModuleIo = ModuleIo, CountModuleDocument = ModuleDocument, CountModuleLogical = ModuleLogical,
        CountModuleScada = ModuleScada, CountModuleElectrical = ModuleElectrical,
        // Its groups: the IO counts (hardware structure with channel values, IO positions) and the products.
        CountIO = IOHardwareStructure, CountModule = IOPosition, CountProduct = ProjectStructure
    }
}
