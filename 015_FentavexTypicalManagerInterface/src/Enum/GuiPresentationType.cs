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
		// The I/O panel's rows: a main product, a parent product.
		MainProduct,
		ParentProduct
	}
}
