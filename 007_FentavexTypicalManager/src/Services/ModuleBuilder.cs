/*
 * Base for services that make modules of type T: subclasses create one in a persistence session
 * and load existing ones, and the IModuleProvider methods always pass the active company. Each new
 * module is linked to the active company and, when given, to the DTO's value set. Each typical is
 * then linked to a module as a selection typical, with the DTO's template type and location format
 * level document linked to it when present.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal abstract class ModuleBuilder<T> : TypicalServiceBase, IModuleProvider<T> where T : IModuleBase
    {
        protected ModuleBuilder()
        {
        }

        protected abstract T CreateModule(DevExpress.Xpo.Session session);

        protected abstract IEnumerable<T> LoadModules(IContextSession contextSession, ICompanyStandard companyStandard, bool includeAll);

        /// <summary>
        /// Uses the service's own ContextSession; the next overload takes the caller's instead.
        /// </summary>
        IEnumerable<T> IModuleProvider<T>.GetModules(bool includeAll)
        {
            return LoadModules(ContextSession, serviceContainer.CompanyStandardRepository.ActiveCompany, includeAll);
        }

        IEnumerable<T> IModuleProvider<T>.GetModules(IContextSession contextSession, bool includeAll)
        {
            return LoadModules(contextSession, serviceContainer.CompanyStandardRepository.ActiveCompany, includeAll);
        }

        T IModuleProvider<T>.CreateModule(IContextSession contextSession, ModuleBaseDto moduleDto)
        {
            T module = CreateLinkedModule(contextSession, moduleDto, moduleDto.Name);
            // Sequence starts at 0 and rises by one per typical, so three typicals get 0, 1 and 2
            // in DTO order.
            int sequence = 0;
            foreach (ITypicalBase typical in moduleDto.Typicals)
            {
                LinkTypical(moduleDto, module, typical, sequence++);
            }
            return module;
        }

        IEnumerable<T> IModuleProvider<T>.LoadModules(IContextSession contextSession, ModuleBaseDto moduleDto)
        {
            var modules = new List<T>();
            // Existing names are read once without includeAll; a typical whose name is among them
            // is skipped, and any other gets a module of its own name holding only that typical at
            // sequence 0.
            List<string> existingNames = LoadModules(contextSession, serviceContainer.CompanyStandardRepository.ActiveCompany, false)
                .Select(module => module.Name)
                .ToList();
            foreach (ITypicalBase typical in moduleDto.Typicals)
            {
                if (!existingNames.Contains(typical.Name))
                {
                    T module = CreateLinkedModule(contextSession, moduleDto, typical.Name);
                    LinkTypical(moduleDto, module, typical, 0);
                    modules.Add(module);
                }
            }
            return modules;
        }

        private T CreateLinkedModule(IContextSession contextSession, ModuleBaseDto moduleDto, string name)
        {
            // The unit of work is cast to an XPO Session, and the module is later cast to
            // ModuleBase, so T must derive from ModuleBase.
            T module = CreateModule((DevExpress.Xpo.Session)serviceContainer.DataService.GetUnitOfWork(contextSession));
            serviceContainer.Linker.Link((ILinkedOwner)serviceContainer.CompanyStandardRepository.ActiveCompany, (ILinked)module);
            var moduleBase = (ModuleBase)(object)module;
            moduleBase.Name = name;
            moduleBase.Group = moduleDto.Group;
            moduleBase.SubGroup = moduleDto.Subgroup;
            if (moduleDto.ValueSet != null)
            {
                serviceContainer.Linker.Link((ILinkedOwner)moduleDto.ValueSet, (ILinked)module);
            }
            return module;
        }

        private void LinkTypical(ModuleBaseDto moduleDto, T module, ITypicalBase typical, int sequence)
        {
            // Link returns the link object; the template type and location document link to it,
            // not to the typical.
            var selectionTypical = (ISelectionTypicalBase)serviceContainer.Linker.Link((ILinkedOwner)module, (ILinked)typical, sequence);
            ApplySelectionNew(selectionTypical, moduleDto.IsNew);
            if (moduleDto.TemplateType != null)
            {
                serviceContainer.Linker.Link((ILinkedOwner)moduleDto.TemplateType, (ILinked)selectionTypical);
            }
            if (moduleDto.LocationFormatLevelDocument != null)
            {
                serviceContainer.Linker.Link((ILinkedOwner)moduleDto.LocationFormatLevelDocument, (ILinked)selectionTypical);
            }
        }

        /// <summary>
        /// Empty here; a subclass can override it to apply the DTO's IsNew flag.
        /// </summary>
        protected virtual void ApplySelectionNew(ISelectionTypicalBase selectionTypical, bool isNew)
        {
        }
    }
}
