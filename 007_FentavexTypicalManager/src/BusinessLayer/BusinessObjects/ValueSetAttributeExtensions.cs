/*
 * Looks up attributes in a value set by name, optionally by manufacturer, falling back to prefixes
 * of underscore-separated names. It also filters attributes by manufacturer and group.
 * FindAttributeByName and FindAttributeByManufacturer call each other, so a change to either one's
 * branch conditions affects both lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class ValueSetAttributeExtensions
    {
        /// <summary>
        /// With a blank manufacturer, it matches attributes by name whose manufacturer name equals
        /// that blank value; a null Manufacturer yields a null name through ?. and matches only a
        /// null argument. A non-blank manufacturer falls through to a plain name lookup.
        /// </summary>
        public static IAttributeBase FindAttributeByManufacturer(this IValueSetAttribute valueSetAttribute, String attributeName, String manufacturer)
        {
            if (StringChecks.IsBlank(manufacturer))
            {
                return valueSetAttribute.Attributes.FirstOrDefault(f => f.Name == attributeName && f.Manufacturer?.Name == manufacturer) as IAttributeBase;
            }

            return valueSetAttribute.FindAttributeByName(attributeName);
        }

        public static IAttributeBase FindAttributeByName(this IValueSetAttribute valueSetAttribute, String attributeName)
        {
            // An exact name match wins before any prefix parsing.
            IAttributeBase x = valueSetAttribute.Attributes.FirstOrDefault(f => f.Name == attributeName) as IAttributeBase;

            if (x != null)
            {
                return x;
            }

            // Each pair maps a name prefix to the rest of the name. Only pairs with a blank
            // remainder are tried, and because the manufacturer passed is blank, that call takes
            // its direct-match branch and does not recurse back here.
            foreach (var keyValuePair in ValueSetAttributeExtensions.ParseAttributeNameParts(attributeName))
            {
                if (StringChecks.IsBlank(keyValuePair.Value))
                {
                    x = valueSetAttribute.FindAttributeByManufacturer(keyValuePair.Key, keyValuePair.Value);
                }

                if (x != null)
                {
                    return x;
                }
            }

            return null;
        }

        /// <summary>
        /// Null or empty text yields an empty dictionary. For "A_B_C" the first entry maps "A" to
        /// "B_C"; each later key extends the previous prefix through resource format 44505.
        /// </summary>
        public static IDictionary<String, String> ParseAttributeNameParts(String attributeName)
        {
            IDictionary<String, String> x = new Dictionary<String, String>();

            if (StringChecks.IsNullOrEmptyText(attributeName))
            {
                return x;
            }

            var y = attributeName.Split('_');
            String parentAttribute = null;

            foreach (var attributePart in y)
            {
                var contextAttribute = StringChecks.IsNullOrEmptyText(parentAttribute) ? attributePart : String.Format(ResourceStrings.GetMessage(44505), parentAttribute, '_', attributePart);

                // The full name is never added as a key, because it would leave no remainder.
                // Substring skips the prefix length plus one separator character.
                if (contextAttribute != attributeName)
                {
                    x.Add(contextAttribute, attributeName.Substring(contextAttribute.Length + 1));
                    parentAttribute = contextAttribute;
                }
            }

            return x;
        }

        /// <summary>
        /// Manufacturer and group are compared with ==, and OfType drops entries that are not
        /// IAttributeBase. Each call returns a new list.
        /// </summary>
        internal static List<IAttributeBase> GetAttributesForManufacturer(this IValueSetAttribute valueSetAttribute, IManufacturerGroup manufacturerGroup, IManufacturer manufacturer)
        {
            return valueSetAttribute.Attributes.Where(f => f.Manufacturer == manufacturer && f.ManufacturerGroup == manufacturerGroup).OfType<IAttributeBase>().ToList();
        }

        internal static List<IAttributeBase> GetAttributesForGroup(this IValueSetAttribute valueSetAttribute, IManufacturerGroup manufacturerGroup)
        {
            return valueSetAttribute.Attributes.Where(f => f.ManufacturerGroup == manufacturerGroup).OfType<IAttributeBase>().ToList();
        }
    }
}
