/*
 * Creates each element's value on first request and keeps it in a dictionary keyed by the
 * element's global id. Every getter except the article one hands its dictionary to Entry, so later
 * calls for the same id return the same instance. Article attributes share AttributeValues with
 * plain attribute values.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The value of an element, made and kept on first request.
    /// </summary>
    internal partial class AttributeValueSet
    {
        /// <summary>
        /// Shares AttributeValues with GetArticleValue, so a later GetArticleValue for the same id
        /// may replace the value returned here with a CountAttributeValue.
        /// </summary>
        public IAttributeValue2 GetAttributeValue(IAttributeBase attributeBase) => Entry(AttributeValues, attributeBase);

        /// <summary>
        /// An article attribute keeps a counting value; a plain value stored under its id is replaced.
        /// </summary>
        public IArticleAttributeValue GetArticleValue(IAttributeArticle attributeArticle)
        {
            var key = attributeArticle.GetGlobalId();
            // Example: if id G holds a plain value, the test fails on its type and G gets a new
            // CountAttributeValue. If G already holds an article value, that value is returned
            // unchanged.
            if (!AttributeValues.TryGetValue(key, out var value) || value is not IArticleAttributeValue)
                AttributeValues[key] = value = new CountAttributeValue();
            return (IArticleAttributeValue)value;
        }

        public IIoTypeIdentifiers GetIoValue(IModuleIo moduleIo) => Entry(ModuleIoValues, moduleIo);

        public IValueSetState GetModuleValue(IModuleBase moduleBase) => Entry(DefaultModuleValues, moduleBase);

        public IPositionOffset GetElectricalValue(ISelectionTypicalElectrical selectionTypicalElectrical) => Entry(TypicalElectricalValues, selectionTypicalElectrical);

        public IInterfaceAttributeSource GetProductInterfaceValue(ISelectionProductInterface selectionProductInterface) => Entry(ProductInterfaceValues, selectionProductInterface);

        /// <summary>
        /// The key is the element's global id, not the element object. Two different wrappers of
        /// the same entity therefore share one value.
        /// </summary>
        private static TValue Entry<TValue>(Dictionary<Guid, TValue> values, IEntityBase element) where TValue : new()
        {
            var key = element.GetGlobalId();
            // The first call for an id stores a default-constructed TValue; every later call
            // returns that stored instance.
            if (!values.TryGetValue(key, out var value))
                values[key] = value = new TValue();
            return value;
        }
    }
}
