/*
 * Read-only base for location format levels: a name and a description plus an attribute whose
 * value is given both as an object and as text, with allowed-values ownership through
 * IImmutableAllowedValuesOwner.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationFormatLevelBase : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, IImmutableAllowedValuesOwner
    {
        string Name { get; }
        string Description { get; }
        IAttributeBase Attribute { get; }
        Object AttributeValue { get; }
        string AttributeValueAsText { get; }
    }
}
