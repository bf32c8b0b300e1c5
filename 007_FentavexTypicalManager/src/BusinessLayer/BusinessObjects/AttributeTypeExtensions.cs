/*
 * Turns attribute main types and take-over kinds into lists of display names read from the
 * resource strings. A main type maps to one name, except Takeover, which expands to the ten names
 * that GetTakeOverTypeName hands out across the individual take-over kinds. The plural methods map
 * each item, remove duplicate names and return a new list, giving an empty list for a null input.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class AttributeTypeExtensions
    {
        #region Internal Methods

        /// <summary>
        /// For example, [Text, Text, Takeover] gives one name twice plus ten, and after Distinct
        /// eleven names.
        /// </summary>
        internal static List<string> GetMainTypeNames( this IEnumerable<AttributeMainType> e ) => e?.SelectMany( GetMainTypeName ).Distinct().ToList() ?? [];

        /// <summary>
        /// Any main type not listed, or a value outside the enum, yields an empty list rather than
        /// throwing.
        /// </summary>
        internal static List<string> GetMainTypeName( this AttributeMainType attributeMainType ) => attributeMainType switch
        {
            AttributeMainType.Text => new List<string> { ResourceStrings.GetMessage( 85334 ) },
            AttributeMainType.NumericWithoutUnit => new List<string> { ResourceStrings.GetMessage( 82025 ) },
            AttributeMainType.NumericWithUnit => new List<string> { ResourceStrings.GetMessage( 82819 ) },
            AttributeMainType.Select => new List<string> { ResourceStrings.GetMessage( 79769 ) },
            AttributeMainType.Article => new List<string> { ResourceStrings.GetMessage( 81359 ) },
            AttributeMainType.Lookup => new List<string> { ResourceStrings.GetMessage( 81101 ) },
            AttributeMainType.Picture => new List<string> { ResourceStrings.GetMessage( 56599 ) },
            AttributeMainType.Takeover => new List<string>
            {
                ResourceStrings.GetMessage( 83183 ),
                ResourceStrings.GetMessage( 56446 ),
                ResourceStrings.GetMessage( 56467 ),
                ResourceStrings.GetMessage( 56404 ),
                ResourceStrings.GetMessage( 56616 ),
                ResourceStrings.GetMessage( 56637 ),
                ResourceStrings.GetMessage( 56698 ),
                ResourceStrings.GetMessage( 84652 ),
                ResourceStrings.GetMessage( 56425 ),
                ResourceStrings.GetMessage( 56717 )
            },
            _ => new List<string>()
        };

        /// <summary>
        /// Several take-over kinds share a name, such as Text and TextArea, so Distinct collapses
        /// them to one entry.
        /// </summary>
        internal static List<string> GetMainTypeNames( this IEnumerable<AttributeDefinitionTakeOverType> e ) => e?.Select( GetTakeOverTypeName ).Where( item => StringChecks.IsBlank( item ) ).Distinct().ToList() ?? [];

        /// <summary>
        /// Kinds not listed here map to an empty string.
        /// </summary>
        internal static string GetTakeOverTypeName( this AttributeDefinitionTakeOverType attributeDefinitionTakeOverType ) => attributeDefinitionTakeOverType switch
        {
            AttributeDefinitionTakeOverType.Text or
                AttributeDefinitionTakeOverType.TextArea => ResourceStrings.GetMessage( 56616 ),
            AttributeDefinitionTakeOverType.IntegerNumber or
                AttributeDefinitionTakeOverType.IntegerNumberWithUnit => ResourceStrings.GetMessage( 84652 ),
            AttributeDefinitionTakeOverType.Article => ResourceStrings.GetMessage( 56698 ),
            AttributeDefinitionTakeOverType.Picture => ResourceStrings.GetMessage( 56717 ),
            AttributeDefinitionTakeOverType.Document or
                AttributeDefinitionTakeOverType.Order => ResourceStrings.GetMessage( 56637 ),
            AttributeDefinitionTakeOverType.PictureTextArea or
                AttributeDefinitionTakeOverType.PictureIntegerNumber => ResourceStrings.GetMessage( 56467 ),
            AttributeDefinitionTakeOverType.IntegerNumberArea => ResourceStrings.GetMessage( 56404 ),
            AttributeDefinitionTakeOverType.Boolean => ResourceStrings.GetMessage( 56425 ),
            AttributeDefinitionTakeOverType.Logo => ResourceStrings.GetMessage( 56446 ),
            AttributeDefinitionTakeOverType.Movie => ResourceStrings.GetMessage( 83183 ),
            _ => string.Empty
        };

        #endregion
    }
}
