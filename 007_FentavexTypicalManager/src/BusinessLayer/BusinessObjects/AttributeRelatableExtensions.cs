/*
 * Returns the attribute relation of an attribute-relatable object by checking its runtime type, so
 * callers can work with the interface without knowing which class they hold.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class AttributeRelatableExtensions
    {
        #region Internal Methods

        /// <summary>
        /// Only AttributeBase and SelectionProductInterfaceAttribute carry a relation here; any
        /// other type throws a TechnicalException whose message is built from two resource messages
        /// and the object's runtime type.
        /// </summary>
        internal static AttributeRelation GetAttributeRelation( this IAttributeRelatable attributeRelatable ) => attributeRelatable switch
        {
            AttributeBase attributeBase => attributeBase.AttributeRelation,
            SelectionProductInterfaceAttribute productInterfaceAttribute => productInterfaceAttribute.AttributeRelation,
            _ => throw new TechnicalException( string.Format( ResourceStrings.GetMessage( 91323 ), attributeRelatable.GetType(), ResourceStrings.GetMessage( 91390 ) ) )
        };

        #endregion
    }
}
