/*
 * Declares three queries that each take an IFilterable and return a sequence of filter properties,
 * one typed as IFilterProperty and two as IFilterPropertyBase.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    public interface IFilterPropertyProvider
    {
        #region IAttributeValueLink
        
        IEnumerable<IFilterProperty>
         GetFilterProperties(IFilterable filterable);

        IEnumerable<IFilterPropertyBase>
        GetFilterPropertyBases(IFilterable filterable);

        IEnumerable<IFilterPropertyBase>
        GetExtendedFilterPropertyBases(IFilterable filterable);
        #endregion
    }
}
