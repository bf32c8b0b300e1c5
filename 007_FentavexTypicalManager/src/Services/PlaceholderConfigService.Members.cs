using System;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class PlaceholderConfigService
    {
        /// <summary>
        /// The root I/O unit of the definition, as the template of its copies.
        /// </summary>
        public static IoUnitBase FindIoUnitBase(Guid definitionId) =>
            new XPCollection<IoUnitBase>(ContextAccessor<ServiceHub>.Current.DataService.UnitOfWork, (CriteriaOperator)null).FirstOrDefault(u => u.DefinitionId == definitionId && u.IsRoot);
    }
}
