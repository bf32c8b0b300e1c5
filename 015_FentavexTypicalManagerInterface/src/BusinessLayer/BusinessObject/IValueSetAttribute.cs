/*
 * Attribute of a value set, identified by a definition Guid, holding its attribute values and also
 * acting as an IImmutableAllowedValuesOwner.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IValueSetAttribute : IFentavexOid, IImmutableAllowedValuesOwner
    {
        Guid DefinitionId { get; }
        IValueSet ValueSet { get; }
        IEnumerable<IValueSetAttributeValue> Attributes { get; }
    }
}
