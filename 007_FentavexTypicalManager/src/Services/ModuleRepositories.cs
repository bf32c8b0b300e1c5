namespace Fentavex.TypicalManager.Services
{
	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

	/// <summary>
	/// Each repository is a ModuleBuilder for one module type and serves that type through
	/// IModuleProvider. None of them declares members of its own.
	/// </summary>
	internal sealed class ModuleDocumentRepository : ModuleBuilder<IModuleDocument>, IProductService, IModuleProvider<IModuleDocument>
	{
	}

	internal sealed class ModuleElectricalRepository : ModuleBuilder<IModuleElectrical>, IModuleElectricalFactory, IModuleProvider<IModuleElectrical>
	{
	}

	internal sealed class ModuleIoRepository : ModuleBuilder<IModuleIo>, ILogicalService, IModuleProvider<IModuleIo>
	{
	}

	internal sealed class ModuleLogicalRepository : ModuleBuilder<IModuleLogical>, IElectricalService, IModuleProvider<IModuleLogical>
	{
	}

	internal sealed class ProductRepository : ModuleBuilder<IProduct>, IIoService, IModuleProvider<IProduct>
	{
	}

	internal sealed class ModuleScadaRepository : ModuleBuilder<IModuleScada>, IScadaService, IModuleProvider<IModuleScada>
	{
	}
}
