/*
 * Predicates that decide whether a change counts. Two return fixed answers (AlwaysChanged,
 * NeverChanged), others check one IFentavexBase for being new, changed, deleted or significantly
 * changed, and one tests whether the configuration depends on an attribute passed as object.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IConfigurationChangeRegisterService
    {
        bool AlwaysChanged();

        bool NeverChanged();

        bool WhenNew(IFentavexBase changedObject);

        bool WhenChanged(IFentavexBase changedObject);

        bool WhenChangedOrDeleted(IFentavexBase changedObject);

        bool HasChangedSignificantly(IFentavexBase changedObject);

        bool IsConfigurationDependentOnAttribute(object instanceAttribute);
    }
}
