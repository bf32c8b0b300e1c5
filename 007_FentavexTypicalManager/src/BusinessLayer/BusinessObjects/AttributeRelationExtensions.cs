using System;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class AttributeRelationExtensions
    {
        #region Private Fields

        private static readonly FentavexBaseLocker fValueAsObjectSetLocker = new FentavexBaseLocker();

        #endregion

        #region Internal Methods

        /// <summary>
        /// The locker keyed on the relation blocks re-entry: a refresh that writes back into the
        /// same relation returns at once instead of recursing.
        /// </summary>
        internal static void SetValueAsObject( this IAttributeRelation e, object _Value )
        {
            e = ArgumentGuard.CastAs<IAttributeRelation>( e, ResourceStrings.GetMessage( 31021 ) );

            // Takeover relations take their value from elsewhere, so assignments to them are
            // silently dropped.
            if ( fValueAsObjectSetLocker.IsLocked( e ) || e.Type is AttributeRelationType.Takeover )
                return;

            fValueAsObjectSetLocker.Lock( e );
            try
            {
                // A relation without a value attribute still refreshes its attribute bases; only
                // the assignment is skipped.
                if ( e.ValueAttribute != null )
                    e.ValueAttribute.ValueAsObject = _Value;

                RefreshAttributeBasesCore( e );
            }
            finally
            {
                fValueAsObjectSetLocker.Unlock( e );
            }
        }

        /// <summary>
        /// Holds the same lock as SetValueAsObject so value writes caused by the refresh do not
        /// start another refresh.
        /// </summary>
        internal static void RefreshAttributeBases( this IAttributeRelation e )
        {
            fValueAsObjectSetLocker.Lock( e );
            try
            {
                RefreshAttributeBasesCore( e );
            }
            finally
            {
                fValueAsObjectSetLocker.Unlock( e );
            }
        }

        private static void RefreshAttributeBasesCore( IAttributeRelation e )
        {
            // A null relation is a no-op here, though RefreshAttributeBases has already locked on
            // it.
            if ( e == null )
                return;

            foreach ( var item in e.AttributeBases )
                ( item as AttributeBase )?.RefreshExpression( false );
        }

        /// <summary>
        /// Null relation or missing value attribute yields the enum default.
        /// </summary>
        internal static AttributeRelationType GetRelationType( this IAttributeRelation e )
            => e?.ValueAttribute != null ? e.ValueAttribute.GetRelationType() : default;

        /// <summary>
        /// Unknown IAttributeBase kinds throw NotSupportedException rather than mapping to a
        /// default.
        /// </summary>
        internal static AttributeRelationType GetRelationType( this IAttributeBase e ) => e switch
        {
            null => default,
            IAttributeText _ => AttributeRelationType.Text,
            IAttributeNumeric _ => AttributeRelationType.Numeric,
            IAttributeSelect _ => AttributeRelationType.Select,
            IAttributeLookUp _ => AttributeRelationType.LookUp,
            IAttributeArticle _ => AttributeRelationType.Article,
            IAttributeTakeOver _ => AttributeRelationType.Takeover,
            _ => throw new NotSupportedException( ExceptionMessages.GetTypeName( e.GetType() ) )
        };

        internal static IAttributeBase FindMatchingAttributeBase( this IAttributeRelation e )
            => FindMatchingAttributeBase( e.AttributeBases, e.SourceAttributeDefinitionId, e.SourceAttributeOwnerModuleKey );

        /// <summary>
        /// A module key of -1 matches any module; otherwise the item's module must exist and have
        /// that key. Returns the first match or null.
        /// </summary>
        internal static T FindMatchingAttributeBase<T>( System.Collections.Generic.IEnumerable<T> e, Guid _definitionId, int _moduleKey )
        where
            T : class, IAttributeBase
        =>
            e.FirstOrDefault( item => item.DefinitionId == _definitionId &&
                                      ( _moduleKey == -1 || _moduleKey == item.Module?.ModuleKey ) );

        internal static System.Collections.Generic.IEnumerable<IAttributeRelatable> GetRelatables( this IAttributeRelation e )
        {
            e = ArgumentGuard.CastAs<IAttributeRelation>( e, ResourceStrings.GetMessage( 31021 ) );

            // Attribute bases come first, then product interface attributes, in a new list so
            // callers cannot alter the relation's collections.
            var r = new System.Collections.Generic.List<IAttributeRelatable>( e.AttributeBases );
            r.AddRange( e.SelectionProductInterfaceAttributes );
            return r;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// True only when some attribute base takes its values from the source; null gives false.
        /// </summary>
        internal static bool HasFixedValueAttributeBases( this IAttributeRelation e ) => e != null && e.AttributeBases.Any( item => item.ValueSetType == AttributeValueSetType.Source );

        internal static bool HasAttributeBase( this IAttributeRelation e ) => CollectionHelper2.AddRange( GetOpenValueAttributeBases( e ) ) != null;

        internal static bool HasOpenValueAttributeBases( this IAttributeRelation e ) => GetOpenValueAttributeBases( e ).Any();

        /// <summary>
        /// Null relation yields an empty sequence instead of null, so callers can enumerate
        /// directly.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<IAttributeBase> GetOpenValueAttributeBases( this IAttributeRelation e ) => e?.AttributeBases.Where( item => item.ValueSetType == AttributeValueSetType.AttributeConstraint ) ?? System.Linq.Enumerable.Empty<IAttributeBase>();

        /// <summary>
        /// A product interface attribute with an inherited source takes precedence over the
        /// relation's own value attribute.
        /// </summary>
        internal static IAttributeValue GetValueAttribute( this IAttributeRelation e ) => CollectionHelper2.AddRange<ISelectionProductInterfaceAttribute>( e.SelectionProductInterfaceAttributes, item => ProductInterfaceAttributeExtensions.HasInheritedSource( item ) ) ?? (IAttributeValue)e.ValueAttribute;

        #endregion
    }
}
