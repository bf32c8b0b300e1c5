using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Finds a business object of one type by its GlobalId in the current session, changes not yet committed included.
    /// </summary>
    internal static class BusinessObjectHelper<T> where T : class, IFentavexBase
    {
        internal static T GetByGlobalId(Guid globalId)
        {
            var data = ServiceLocator.Get<IDataService>();
            return data.Find<T>(data.CurrentSession, CriteriaOperator.Parse("GlobalId = ?", globalId), PersistentCriteriaEvaluationBehavior.InTransaction);
        }
    }
}
