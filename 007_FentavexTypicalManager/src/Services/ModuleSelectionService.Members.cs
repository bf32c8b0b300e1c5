/*
 * Finds modules in the session unit of work by global id or by numeric key. It also hands a
 * module's selections to the service container's linker, casting the module to ILinkedOwner and
 * each selection to ILinked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ModuleSelectionService
    {
        /// <summary>
        /// The selections are linked under the module by the linker's rules.
        /// </summary>
        public void AssignSelections(IModuleBase module, IEnumerable<ISelectionTypicalBase> selections)
            => serviceContainer.Linker.Link((ILinkedOwner)module, selections.Cast<ILinked>().ToList());

        /// <summary>
        /// Parses a GlobalId criterion with the id as parameter; FindObject returns null when no
        /// module matches.
        /// </summary>
        public IModuleBase GetModuleBaseById(Guid id) => SessionUnitOfWork.FindObject<ModuleBase>(CriteriaOperator.Parse("GlobalId = ?", id));

        /// <summary>
        /// The number is the persistent key, so GetObjectByKey looks it up directly.
        /// </summary>
        public IModuleBase GetModuleBaseByNumber(int number) => SessionUnitOfWork.GetObjectByKey<ModuleBase>(number);
    }
}
