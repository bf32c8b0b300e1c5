using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Finds the modules and templates that the engineering views' rows name, in the session's unit of work.
    /// </summary>
    internal sealed class ModuleLookupService : TypicalServiceBase, IModuleService
    {
        public IModuleBase GetXpoModule(Guid moduleId)
            => SessionUnitOfWork.FindObject<ModuleBase>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("GlobalId = ?", moduleId));

        public IModuleBase GetXpoModuleTemplate(int templateOid) => SessionUnitOfWork.GetObjectByKey<TemplateBase>(templateOid);
    }
}
