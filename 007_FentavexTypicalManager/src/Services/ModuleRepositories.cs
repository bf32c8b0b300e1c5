namespace Fentavex.TypicalManager.Services
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
	using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

	/// <summary>
	/// Each repository is a ModuleBuilder for one module type and serves that type through
	/// IModuleProvider. None of them declares members of its own.
	/// </summary>
	internal sealed class ModuleDocumentRepository : ModuleRepository<IModuleDocument, ModuleDocument>, IModuleProvider<IModuleDocument>
	{
	}

	internal sealed class ModuleElectricalRepository : ModuleRepository<IModuleElectrical, ModuleElectrical>, IModuleElectricalFactory, IModuleProvider<IModuleElectrical>
	{
		public IModuleElectrical CreateFromTypical(ICompanyStandard companyStandard, ITypicalElectrical typical)
			=> ((IModuleProvider<IModuleElectrical>)this).CreateModule(ContextSession, new ModuleBaseDto { Name = typical.Name, Typicals = { typical } });

		public IModuleElectrical CreateFromTypicalCode(ICompanyStandard companyStandard, string code)
			=> CreateFromTypical(companyStandard, companyStandard.TypicalBases.OfType<ITypicalElectrical>().First(t => t.Name == code));
	}

	internal sealed class ModuleIoRepository : ModuleRepository<IModuleIo, ModuleIo>, IModuleProvider<IModuleIo>
	{
	}

	internal sealed class ModuleLogicalRepository : ModuleRepository<IModuleLogical, ModuleLogical>, IModuleProvider<IModuleLogical>
	{
	}

	internal sealed class ProductRepository : ModuleRepository<IProduct, Product>, IModuleProvider<IProduct>
	{
	}

	internal sealed class ModuleScadaRepository : ModuleRepository<IModuleScada, ModuleScada>, IModuleProvider<IModuleScada>
	{
	}

	/// <summary>
	/// The ModuleBuilder of one module class: it makes the module in the given session and lists the modules of that
	/// class that the company standard holds, as the session holds them (the flag of the callers only asks for the
	/// modules' dependencies to be loaded with the list, which the object store does on access).
	/// </summary>
	internal abstract class ModuleRepository<T, TModule> : ModuleBuilder<T> where T : IModuleBase where TModule : ModuleBase, T
	{
		protected override T CreateModule(DevExpress.Xpo.Session session)
			=> (T)Activator.CreateInstance(typeof(TModule), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { session }, null);

		protected override IEnumerable<T> LoadModules(IContextSession contextSession, ICompanyStandard companyStandard, bool includeAll)
			=> serviceContainer.DataService.GetUnitOfWork(contextSession).GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid)
				.Modules.OfType<TModule>().Cast<T>().ToList();
	}
}
