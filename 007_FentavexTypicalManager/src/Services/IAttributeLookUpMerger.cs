/*
 * Declares operations on attribute look-ups: merging a source into a target under an
 * ITransferInfo, resetting one, validating a list of relatables, and ordering or filtering allowed
 * values by relation, module, context id and an includeAll flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeLookUpMerger
{
    void MergeLookUps(AttributeLookUp source, AttributeLookUp target, ITransferInfo transferInfo);
    bool ValidateRelatables(IList<IAttributeRelatable> relatables);
    /// <summary>
    /// Returns IOrderedEnumerable, so callers can chain ThenBy keys onto the existing order.
    /// </summary>
    IOrderedEnumerable<IAllowedLookUpValue> GetOrderedAllowedValues(IAttributeLookUp lookUp);
    void ResetLookUp(IAttributeLookUp lookUp);
    IEnumerable<IAllowedLookUpValue> FilterAllowedValues(IEnumerable<IAllowedLookUpValue> values, IAttributeRelation relation, IModuleBase module, bool includeAll, Guid contextId);
}
