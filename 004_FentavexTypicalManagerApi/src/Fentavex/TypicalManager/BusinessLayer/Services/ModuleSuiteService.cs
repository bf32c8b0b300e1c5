using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.BusinessLayer.Services
{
    /// <summary>
    /// Finds the module (page, template, …) of a global id in a session.
    /// </summary>
    public static class ModuleSuiteService
    {
        public static ModuleBase GetModuleByGlobalId(Guid globalId, Session session)
        {
            return session.FindObject<ModuleBase>(CriteriaOperator.Parse("GlobalId = ?", globalId));
        }
    }
}
