namespace Fentavex.TypicalManager.Interface.Enum
{
	/// <summary>
	/// Selects how a product wrapper row is shown in the GUI; values are implicit, so reordering
	/// changes them.
	/// </summary>
	public enum GuiPresentationType
	{
		ProductProject,
		ProductHardware,
		Module,
		Product,
		ModuleIo,
		ModuleLogical,
		ModuleScada,
		ModuleElectrical,
		ModuleDocument,
		TemplateElectrical,
		TemplateLogical,
		TemplateScada,
		TemplateDocument,
		// The I/O panel's rows: an area, an area of an XML list, a device.
		Area,
		AreaInXmlList,
		Device,
		// The engineering data source's name for a product row of the hardware (logical) side.
		ProductLogical,
		ModulIo = ModuleIo,
		// The I/O panel's names for its three row kinds.
		ProjectProduct = ProductProject, ProductStructureBase = ProductProject, ParentProduct = ProductProject,
		Hardware = ProductHardware, HardwareProduct = ProductHardware, MainProduct = ProductHardware,
		IoModule = Module, ProjectModuleIO = Module,
		// The I/O panel screen's names: a project product, a module's I/O row, a hardware product.
		ProjectProductBase = ProductProject, IoPanelDetected = Module, IoDetected = ProductHardware
	}
}
