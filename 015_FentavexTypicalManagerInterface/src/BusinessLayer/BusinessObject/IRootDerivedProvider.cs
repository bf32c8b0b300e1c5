/*
 * Declares a service that works on root objects and the items derived from them. It checks whether
 * derived items exist, lists them, finds the root of an item, deletes in derived items and pushes
 * property values to them. Filtering uses either extra query strings or a DevExpress
 * CriteriaOperator, and IsCacheEnabled switches caching on or off.
 */
using System.Collections;
using DevExpress.Data.Filtering;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IRootDerivedProvider
    {
        bool AreDerivedItemsPresent(IRootDerived root);
        IList GetAllDerived(object root);
        IList GetAllDerived(IRootDerived root);
        IList GetAllDerived(IRootDerived root, string additionalQuery);
        /// <summary>
        /// This is generic so the root comes back with the same type as the item passed in, limited
        /// to classes implementing IRootDerived.
        /// </summary>
        T GetRoot<T>(T item) where T : class, IRootDerived;
        void DeleteInDerived(IRootDerived owner, string ownerProperty, IRootDerived target, CriteriaOperator extraCriteria);
        void SetProperty(IRootDerived root, string fieldName, object newValue, string propertyName);
        /// <summary>
        /// There are two overloads of SetIntProperty. This one also narrows the update by an owner
        /// definition id.
        /// </summary>
        void SetIntProperty(IRootDerived root, string fieldName, int newValue, string propertyName, string additionalQuery, System.Guid ownerDefinitionId);
        void SetIntProperty(IRootDerived root, string fieldName, int newValue, string propertyName, string additionalQuery);
        bool IsCacheEnabled { get; set; }
    }
}
