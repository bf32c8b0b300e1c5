/*
 * Read-only views of values looked up per library object. IInstanceValues holds attribute values
 * keyed by Guid and offers one getter per kind of object. Each getter returns a small interface: a
 * string value, an article value with a count, three IO Guids, a nullable active value-set flag,
 * an X/Y offset, or a product interface's match, tag id, default source and per-Guid inherit
 * flags.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
    public interface IAttributeValue2
    {
        string Value { get; }
    }
    public interface IArticleAttributeValue : IAttributeValue2
    {
        int Count { get; }
    }
    public interface IValueSetState
    {
        /// <summary>
        /// null is a third state, distinct from false.
        /// </summary>
        bool? HasActiveValueSet { get; }
    }
    public interface IIoTypeIdentifiers
    {
        Guid IoSymbolic { get; }
        Guid IoText { get; }
        Guid IoSignalType { get; }
    }
    public interface IInstanceValues
    {
        /// <summary>
        /// This is the only settable member in these contracts, so the whole dictionary can be
        /// replaced.
        /// </summary>
        Dictionary<Guid, AttributeValue> AttributeValues { get; set; }

        IAttributeValue2 GetAttributeValue(IAttributeBase attributeBase);
        IArticleAttributeValue GetArticleValue(IAttributeArticle attributeArticle);
        IIoTypeIdentifiers GetIoValue(IModuleIo moduleIo);
        IValueSetState GetModuleValue(IModuleBase moduleBase);
        IPositionOffset GetElectricalValue(ISelectionTypicalElectrical selectionTypicalElectrical);
        IInterfaceAttributeSource GetProductInterfaceValue(ISelectionProductInterface selectionProductInterface);
    }
    public interface IPositionOffset
    {
        double OffSetX { get; }
        double OffSetY { get; }
    }
    public interface IInterfaceAttributeSource
    {
        string FunctionMatch { get; }
        string TagId { get; }
        ISelectionProductInterface DefaultValueSource { get; }
        Dictionary<Guid, bool> AttributeInherit { get; }
    }
}
