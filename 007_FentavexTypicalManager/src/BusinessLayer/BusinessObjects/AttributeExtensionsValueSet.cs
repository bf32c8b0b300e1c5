/*
 * Extension methods that link an attribute to its module's value set. They classify how the value
 * set's config uses the attribute, report whether parts of the attribute may be edited, and look
 * up the value the value set supplies for it. A lookup runs from GetValueSetAttributeValue through
 * GetValueSetConfigAttributes, which gathers the module's attributes named by the set's selected
 * config entries. It then goes to GetValueSetAttribute, which finds the first row whose key values
 * match those attributes and caches it in AttributeCountCache. Finally the private overload picks
 * the attribute's value in that row, narrowed by manufacturer when the value belongs to a
 * manufacturer group. The editability checks delegate to AttributeBase and return false for any
 * other implementation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class AttributeExtensionsValueSet
        
    {
        #region Statische Felder
        /// <summary>
        /// Expression-bodied, so the service is resolved from the ServiceLocator on every access
        /// rather than stored.
        /// </summary>
        private static IProjectService ProjectService => ServiceLocator.Resolve<IProjectService>();
        #endregion
        
        #region Öffentliche Methoden
        public static bool CanSetExpression(this IAttributeBase attributeBase) => attributeBase is AttributeBase attribute && attribute.CanDo_SetExpression();

        /// <summary>
        /// Same answer as CanSetExpression: an editable expression is one that may be set.
        /// </summary>
        public static bool IsExpressionEditable(this IAttributeBase attributeBase) => attributeBase.CanSetExpression();

        public static bool IsValueEditable(this IAttributeBase attributeBase) => attributeBase is AttributeBase attribute && attribute.CanDo_SetValue();

        public static bool IsDescriptionEditable(this IAttributeBase attributeBase) => attributeBase is AttributeBase attribute && attribute.CanDo_SetDescription();

        public static bool IsReadOnlyEditable(this IAttributeBase attributeBase) => attributeBase is AttributeBase attribute && attribute.CanDo_SetReadonly();

        public static bool HasValueSetType(this IAttributeBase attributeBase)
        {
            // Only Fixed counts. Variable and None both give false here, even though
            // GetValueSetType can return Variable for key attributes.
            return attributeBase.ValueSetType == AttributeValueSetType.Fixed;
        }

        /// <summary>
        /// An attribute whose column is selected in its value set's config must be given to find the value-set row.
        /// </summary>
        public static bool IsMandatory(this IAttributeBase attributeBase)
            => attributeBase.GetValueSet()?.GetSelectedConfigAttributes().Any(e => e.Attribute?.DefinitionId == attributeBase.DefinitionId) == true;

        public static bool HasValueSet(this IAttributeBase attributeBase)
        {
            return attributeBase.GetValueSet() != null;
        }

        public static bool IsActiveValueSetOwner(this IAttributeBase attributeBase)
        {
            // False when the owner is not a module, whatever its flag would be.
            return attributeBase.GetOwner() is IModuleBase module && module.HasActiveValueSet;
        }

        public static void SetActiveValueSetOwner(this IAttributeBase attributeBase, bool value)
        {
            // A no-op when the owner is not an IModuleBase, so the value is silently dropped.
            if (attributeBase.GetOwner() is IModuleBase module)
            {
                module.HasActiveValueSet = value;
            }
        }

        /// <summary>
        /// True when the module's value set gives this attribute a value in the row its key attributes select.
        /// </summary>
        public static bool HasValueSetValue(this IAttributeBase attributeBase)
            => attributeBase.GetValueSetAttributeValue(attributeBase.Module, attributeBase.Module?.ValueSet) != null;

        /// <summary>
        /// Lets the attribute take its value from the value set (true) or from its value list (false).
        /// </summary>
        public static void SetValueSetKey(this IAttributeBase attributeBase, bool useValueSet)
        {
            // Implementations other than AttributeBase are ignored without error.
            if (attributeBase is AttributeBase attribute)
            {
                attribute.SetValueSetType(useValueSet ? AttributeValueSetType.UseValueSet : AttributeValueSetType.UseValueList);
            }
        }
        #endregion

        #region Interne Methoden
        /// <summary>
        /// Maps the config entry that shares this attribute's DefinitionId to a value-set type. For
        /// example, a KeyAttribute entry gives Variable, and a ValueAttribute entry gives Fixed.
        /// </summary>
        internal static AttributeValueSetType GetValueSetType(this IAttributeBase attribute)
        {
            ArgumentGuard.CastAs<IAttributeBase>(attribute, ResourceStrings.GetMessage(56529));

            IValueSet valueSet = attribute.GetValueSet();
            // When there is no value set, the null-conditional chain yields null, so the result
            // falls through to None.
            IValueSetConfigAttribute configAttribute = valueSet
                ?.Config
                .ValueSetConfigAttributes
                .FirstOrDefault(e => e?.Attribute?.DefinitionId == attribute.DefinitionId);

            // If no config entry references the attribute, it plays no role in the value set.
            if (configAttribute == null)
            {
                return AttributeValueSetType.None;
            }

            switch (configAttribute.ConfigType)
            {
                case ValueSetConfigType.KeyAttribute:
                    return AttributeValueSetType.Variable;
                case ValueSetConfigType.ValueAttribute:
                case ValueSetConfigType.ValueSetKeyAttribute:
                    return AttributeValueSetType.Fixed;
                default:
                    return AttributeValueSetType.None;
            }
        }
        
        internal static IAttributeValue GetValueSetAttributeValue(this IAttributeBase attribute)
        {
            ArgumentGuard.CastAs<IAttributeBase>(attribute, ResourceStrings.GetMessage(56529));
            
            ArgumentGuard.CastAs(attribute.ValueSetType == AttributeValueSetType.Fixed, ResourceStrings.GetMessage(91264));

            // A module without a value set yields null from the three-argument overload.
            IModuleBase module = attribute.Module;
            IValueSet valueSet = module?.ValueSet;

            return attribute.GetValueSetAttributeValue(module, valueSet);
        }

        internal static IAttributeValue GetValueSetAttributeValue(this IAttributeBase attribute, IModuleBase module, IValueSet valueSet)
        {
            if (attribute == null || module == null || valueSet == null)
            {
                return null;
            }
            
            // Templates are excluded in IsProjectsModule, so only real project items apply the
            // Selected filtering below.
            bool isProjectItem = module.IsProjectsModule();

            // For project items, an unselected attribute gets no value from the value set at all.
            if (isProjectItem && attribute.Selected == false)
            {
                return null;
            }

            var dataModelPrefetch = new DataModelPrefetch(null);
            // Prefetches the value set's data before its rows and config are walked below.
            dataModelPrefetch.PrefetchValueSet(valueSet);
            
            // For project items, only selected module attributes count as keys. An unselected key
            // then makes the count check in GetValueSetAttribute fail, and no row is found.
            List<IAttributeBase> valueConfigAttributes = module.GetValueSetConfigAttributes(valueSet.GetSelectedConfigAttributes(), isProjectItem);
            return GetValueSetAttributeValue(valueSet.GetValueSetAttribute(valueConfigAttributes), attribute);
        }
        
        private static IAttributeValue GetValueSetAttributeValue(IValueSetAttribute attribute, IAttributeBase attributeModule)
        {
            // Takes the first value in the row for this definition. When several
            // manufacturer-specific values exist, this first one only decides whether a
            // manufacturer lookup is needed.
            IValueSetAttributeValue attributeValueSet = attribute?.Attributes.FirstOrDefault(e => e.DefinitionId == attributeModule.DefinitionId);

            if (attribute == null || attributeValueSet == null)
            {
                return null;
            }

            // A value tied to a manufacturer group is only valid for the manufacturer the project
            // has chosen for that group, matched by GlobalId.
            if (attributeValueSet.ManufacturerGroup != null)
            {
                var manufacturer = ProjectService
                    .GetProjectManufacturerSettings(attributeModule.Module)
                    ?.FirstOrDefault(x => x.ManufacturerGroup.GlobalId == attributeValueSet.ManufacturerGroup.GlobalId);

                if (manufacturer != null)
                {
                    // The manufacturer must be the same instance (ReferenceEquals), not just an
                    // equal one, so values loaded as separate objects will not match.
                    return attribute.Attributes
                        .FirstOrDefault(
                            e => e.DefinitionId == attributeModule.DefinitionId
                                 && ReferenceEquals(e.Manufacturer, manufacturer.Manufacturer));
                }

                // The group has no manufacturer setting in the project, so no value is returned
                // even though the row has entries.
                return null;
            }

            return attributeValueSet;
        }
        
        private static IValueSetAttribute GetValueSetAttribute(this IValueSet valueSet, List<IAttributeBase> activeValueSetAttributes)
        {
            // Every selected config attribute must have a counterpart on the module. For example,
            // with three selected config entries and only two matching module attributes, no row
            // is searched and null is returned.
            if (!activeValueSetAttributes.Any() || activeValueSetAttributes.Count != valueSet.GetSelectedConfigAttributes().Count)
            {
                return null;
            }

            // The cache is keyed by the list of active attributes. Each result, including a null
            // from a failed search, is stored after the scan.
            if (AttributeCountCache.Instance.TryGet(activeValueSetAttributes, out IValueSetAttribute cachedValueSetAttribute))
            {
                return cachedValueSetAttribute;
            }
                
            var keyAttributeValues = new Dictionary<Guid, string>(activeValueSetAttributes.Count);

            foreach (IAttributeBase attribute in activeValueSetAttributes)
            {
                // The key's text value is what rows are compared against. A repeated DefinitionId
                // would overwrite the earlier entry.
                keyAttributeValues[attribute.DefinitionId] = attribute.ValueAsText;
            }

            var keyDefinitionIds = valueSet.GetSelectedConfigAttributes()
                .Select(e => e.Attribute.DefinitionId)
                .ToList();
            
            // The first matching row wins. The order of ValueSetAttributes therefore decides
            // between rows that match equally, for example when empty values act as wildcards.
            IValueSetAttribute valueSetAttribute = valueSet.ValueSetAttributes.FirstOrDefault(e => e.GetKeyData(keyDefinitionIds, keyAttributeValues));

            AttributeCountCache.Instance.Set(activeValueSetAttributes, valueSetAttribute);

            return valueSetAttribute;
        }
        
        /// <summary>
        /// A row matches when every key value in it lines up with the module's key text. An empty
        /// value on either side acts as a wildcard, and other values must be equal ordinally. For
        /// example, a row with A="10" and B="" matches module values A="10" and B="X". A row with
        /// no key values matches everything, because All over an empty sequence is true.
        /// </summary>
        private static bool GetKeyData(this IValueSetAttribute attribute, IEnumerable<Guid> keyDefinitionIds, IReadOnlyDictionary<Guid, string> keyAttributeValues) => 
            attribute.Attributes.Where(e => keyDefinitionIds.Contains(e.DefinitionId)).All(e => keyAttributeValues.TryGetValue(e.DefinitionId, out string keyAttributeValue) && (StringChecks.IsNullOrEmptyText(e.ValueOriginal) || StringChecks.IsNullOrEmptyText(keyAttributeValue) || string.Compare(e.ValueOriginal, keyAttributeValue, StringComparison.Ordinal) == 0));

        /// <summary>
        /// Unlike GetKeyData, this check has no wildcards: every value flagged
        /// IsValueSetKeyAttribute must equal its entry in keyValues exactly. A row with no flagged
        /// values matches at once.
        /// </summary>
        internal static bool ContainsMatchingValueSet(this IValueSet valueSet, IDictionary<Guid, string> keyValues)
        {
            foreach (IValueSetAttribute attribute in valueSet.ValueSetAttributes)
            {
                if (attribute.Attributes.Where(e => e.IsValueSetKeyAttribute)
                                        .All(e => 
                                        { 
                                            return keyValues.TryGetValue(e.DefinitionId, out string valueText) && e.ValueOriginal.Equals(valueText);  
                                        }))
                {
                    return true;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// A template is never treated as a project item, even when its IsProjectItem flag is set.
        /// </summary>
        private static bool IsProjectsModule(this IModuleBase module)
        {
            if (module is ITemplateBase)
            {
                return false;
            }

            return module.IsProjectItem;
        }
        
        private static List<IAttributeBase> GetValueSetConfigAttributes(this IModuleBase module, IEnumerable<IValueSetConfigAttribute> valueSetConfigAttributes, bool requireSelected)
        {
            var keyDefinitionIds = valueSetConfigAttributes.Select(e => e.Attribute.DefinitionId).ToList();

            // Keeps the module's own attribute order and filters by the config's definition IDs.
            // When requireSelected is false, the Selected state is not checked.
            return module.Attributes.Where(e =>         keyDefinitionIds.Contains(e.DefinitionId) 
                                                  && (!requireSelected || e.Selected)
                                          ).ToList();
        }
        
        internal static IEnumerable<IAttributeBase> GetValueSetAttributes(this IModuleBase module)
        {
            if (module?.ValueSet == null)
            {
                return Enumerable.Empty<IAttributeBase>();
            }
            
            // Only entries of type KeyAttribute are collected here. GetConfiguredAttributes takes
            // the complement.
            var valueConfigAttributes = module.ValueSet.Config.ValueSetConfigAttributes
                .Where(e => e.ConfigType == ValueSetConfigType.KeyAttribute)
                .Select(e => e.Attribute.DefinitionId)
                .ToList();
                
            return module.Attributes.Where(e => valueConfigAttributes.Contains(e.DefinitionId)).ToList();
        }
        
        internal static IEnumerable<IAttributeBase> GetConfiguredAttributes(this IModuleBase module)
        {
            if (module?.ValueSet == null)
            {
                return Enumerable.Empty<IAttributeBase>();
            }

            return module.GetConfiguredAttributes(module.ValueSet);
        }
        
        internal static IEnumerable<IAttributeBase> GetConfiguredAttributes(this IModuleBase module, IValueSet valueSet)
        {
            // Takes every config type except KeyAttribute: the value attributes and value-set key
            // attributes, which GetValueSetType reports as Fixed.
            var valueConfigAttributes = valueSet.Config.ValueSetConfigAttributes
                .Where(e => e.ConfigType != ValueSetConfigType.KeyAttribute)
                .Select(e => e.Attribute.DefinitionId)
                .ToList();
                
            return module.Attributes.Where(e => valueConfigAttributes.Contains(e.DefinitionId)).ToList();
        }

        private static IValueSet GetValueSet(this IAttributeBase attribute)
        {
            // The module's value set takes priority.
            if (attribute.Module?.ValueSet != null)
            {
                return attribute.Module.ValueSet;
            }

            // An attribute that is itself a value-set value falls back to the set that owns its
            // row, and is null if it has no row.
            if (attribute is IValueSetAttributeValue attributeValueSet)
            {
                return attributeValueSet.ValueSetAttribute?.ValueSet;
            }

            return null;
        }
        #endregion
    }
}
