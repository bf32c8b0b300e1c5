/*
 * Helpers for an attribute relation, which ties one value attribute to the attribute bases and
 * product interface attributes that depend on it. Writing a value goes through SetValueAsObject,
 * which stores the value on the value attribute and then has every dependent AttributeBase
 * recompute its expression. A shared per-relation lock keeps that refresh from being entered again
 * for the same relation while it runs. The remaining methods classify the relation by its value
 * attribute's type, search and filter its attribute bases by definition, module and value-set
 * type, and gather its dependents.
 */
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

        /// <summary>
        /// Shared by all relations; it is locked per relation object, so locking one relation
        /// doesn't block work on another.
        /// </summary>
        private static readonly FentavexBaseLocker fValueAsObjectSetLocker = new FentavexBaseLocker();

        #endregion

        #region Internal Methods

        internal static void SetValueAsObject( this IAttributeRelation attributeRelation, object _Value )
        {
            // Guards the argument before anything else is done with it.
            attributeRelation = ArgumentGuard.CastAs<IAttributeRelation>( attributeRelation, ResourceStrings.GetMessage( 31021 ) );

            // A nested call for the same relation made while the refresh below is running returns
            // at once, so the refresh can't recurse into itself; take-over relations never accept
            // a value this way.
            if ( fValueAsObjectSetLocker.IsLocked( attributeRelation ) || attributeRelation.Type is AttributeRelationType.Takeover )
                return;

            fValueAsObjectSetLocker.Lock( attributeRelation );
            try
            {
                // Without a value attribute the value is dropped, but the dependents are still
                // refreshed.
                if ( attributeRelation.ValueAttribute != null )
                    attributeRelation.ValueAttribute.ValueAsObject = _Value;

                // Runs after the value is stored, so that expressions read the new value.
                RefreshAttributeBasesCore( attributeRelation );
            }
            finally
            {
                fValueAsObjectSetLocker.Unlock( attributeRelation );
            }
        }

        /// <summary>
        /// Refreshes the dependents without changing the value, holding the same lock so a
        /// SetValueAsObject call on this relation during the refresh is ignored.
        /// </summary>
        internal static void RefreshAttributeBases( this IAttributeRelation attributeRelation )
        {
            fValueAsObjectSetLocker.Lock( attributeRelation );
            try
            {
                RefreshAttributeBasesCore( attributeRelation );
            }
            finally
            {
                fValueAsObjectSetLocker.Unlock( attributeRelation );
            }
        }

        private static void RefreshAttributeBasesCore( IAttributeRelation attributeRelation )
        {
            // A null relation leaves nothing to refresh.
            if ( attributeRelation == null )
                return;

            // Dependents that are not AttributeBase instances are skipped.
            foreach ( var item in attributeRelation.AttributeBases )
                ( item as AttributeBase )?.RefreshExpression( false );
        }

        /// <summary>
        /// Falls back to the enum's default when the relation or its value attribute is null.
        /// </summary>
        internal static AttributeRelationType GetRelationType( this IAttributeRelation attributeRelation )
            => attributeRelation?.ValueAttribute != null ? attributeRelation.ValueAttribute.GetRelationType() : default;

        /// <summary>
        /// Arms are tested in order, so an object implementing several of these interfaces gets the
        /// first match; null gives the default, and any other type throws NotSupportedException.
        /// </summary>
        internal static AttributeRelationType GetRelationType( this IAttributeBase attributeBase ) => attributeBase switch
        {
            null => default,
            IAttributeText _ => AttributeRelationType.Text,
            IAttributeNumeric _ => AttributeRelationType.Numeric,
            IAttributeSelect _ => AttributeRelationType.Select,
            IAttributeLookUp _ => AttributeRelationType.LookUp,
            IAttributeArticle _ => AttributeRelationType.Article,
            IAttributeTakeOver _ => AttributeRelationType.Takeover,
            _ => throw new NotSupportedException( ExceptionMessages.GetTypeName( attributeBase.GetType() ) )
        };

        /// <summary>
        /// Matches on the relation's source definition id and source owner module key.
        /// </summary>
        internal static IAttributeBase FindMatchingAttributeBase( this IAttributeRelation attributeRelation )
            => FindMatchingAttributeBase( attributeRelation.AttributeBases, attributeRelation.SourceAttributeDefinitionId, attributeRelation.SourceAttributeOwnerModuleKey );

        /// <summary>
        /// A module key of -1 matches any module; otherwise the item's module must have that key,
        /// so with key 5 an item whose Module is null never matches. Returns the first match, or
        /// null when none does.
        /// </summary>
        internal static T FindMatchingAttributeBase<T>( System.Collections.Generic.IEnumerable<T> e, Guid _definitionId, int _moduleKey )
        where
            T : class, IAttributeBase
        =>
            e.FirstOrDefault( item => item.DefinitionId == _definitionId &&
                                      ( _moduleKey == -1 || _moduleKey == item.Module?.ModuleKey ) );

        internal static System.Collections.Generic.IEnumerable<IAttributeRelatable> GetRelatables( this IAttributeRelation attributeRelation )
        {
            attributeRelation = ArgumentGuard.CastAs<IAttributeRelation>( attributeRelation, ResourceStrings.GetMessage( 31021 ) );

            // A new list: the attribute bases first, then the product interface attributes, so
            // adding to it leaves the relation's own collections as they are.
            var r = new System.Collections.Generic.List<IAttributeRelatable>( attributeRelation.AttributeBases );
            r.AddRange( attributeRelation.SelectionProductInterfaceAttributes );
            return r;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// True when at least one attribute base takes its value from the source; false for a null
        /// relation.
        /// </summary>
        internal static bool HasFixedValueAttributeBases( this IAttributeRelation attributeRelation ) => attributeRelation != null && attributeRelation.AttributeBases.Any( item => item.ValueSetType == AttributeValueSetType.Source );

        internal static bool HasAttributeBase( this IAttributeRelation attributeRelation ) => CollectionHelper2.AddRange( GetOpenValueAttributeBases( attributeRelation ) ) != null;

        internal static bool HasOpenValueAttributeBases( this IAttributeRelation attributeRelation ) => GetOpenValueAttributeBases( attributeRelation ).Any();

        /// <summary>
        /// Attribute bases whose value is set by attribute constraint; a null relation yields an
        /// empty sequence instead of null.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<IAttributeBase> GetOpenValueAttributeBases( this IAttributeRelation attributeRelation ) => attributeRelation?.AttributeBases.Where( item => item.ValueSetType == AttributeValueSetType.AttributeConstraint ) ?? System.Linq.Enumerable.Empty<IAttributeBase>();

        /// <summary>
        /// Falls back to the relation's value attribute when the helper returns null.
        /// </summary>
        internal static IAttributeValue GetValueAttribute( this IAttributeRelation attributeRelation ) => CollectionHelper2.AddRange<ISelectionProductInterfaceAttribute>( attributeRelation.SelectionProductInterfaceAttributes, item => ProductInterfaceAttributeExtensions.HasInheritedSource( item ) ) ?? (IAttributeValue)attributeRelation.ValueAttribute;

        #endregion
    }
}
