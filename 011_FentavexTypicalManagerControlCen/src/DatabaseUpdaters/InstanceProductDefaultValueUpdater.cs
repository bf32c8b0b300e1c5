/*
 * Rewrites GUID references inside instance products' default-value strings. Each text lookup
 * item's GlobalId is mapped to the GlobalId of the text value that holds it. Every old id is then
 * replaced with its new id in the default values of all instance products across projects, and
 * everything is committed once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MoreLinq;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters
{
    internal class InstanceProductDefaultValueUpdater
    {
        public InstanceProductDefaultValueUpdater() { }

        public void UpdateInstanceProductLookupDefaultValues(ICompanyStandard companyStandard)
        {
            // Keyed by lookup item GlobalId; ToDictionary throws if two text values point at the
            // same item.
            Dictionary<Guid, Guid> dictionaryOldMemberNameToNew = companyStandard.AttributeLookUpItemLists.OfType<AttributeLookUpItemListText>().SelectMany(x => x.TextAttributeLookUpItemValues).ToDictionary(x => x.AttributeLookUpTextItem.GlobalId, x => x.GlobalId);

            List<InstanceProductDE> instanceProducts = companyStandard.Projects.OfType<Project>().SelectMany(x => x.InstanceProducts).ToList();

            foreach (var keyValuePair in dictionaryOldMemberNameToNew)
            {
                // Default Guid text is 36 characters of hex and hyphens, none of them regex
                // metacharacters, so the pattern matches literally; IgnoreCase also catches
                // upper-case copies.
                string oldGlobalId = keyValuePair.Key.ToString();
                string newGlobalId = keyValuePair.Value.ToString();

                foreach (InstanceProductDE instanceProduct in instanceProducts)
                {
                    // Null or empty strings are skipped, since Regex.Replace rejects null input.
                    if(!string.IsNullOrEmpty(instanceProduct.DefaultValuesString))
                    {
                        string replacedDefaultValues =  Regex.Replace(instanceProduct.DefaultValuesString,oldGlobalId, newGlobalId, RegexOptions.IgnoreCase);
                        // The property is only assigned when a replacement actually occurred.
                        if(!replacedDefaultValues.Equals(instanceProduct.DefaultValuesString))
                        {
                            instanceProduct.DefaultValuesString = replacedDefaultValues;
                        }
                    }
                }
            }

            DataServiceHelper.DataService.CommitAll();
        }
    }
}
