/*
 * Gives the match caption for a typical variable and the name of the attribute it matches, both
 * through TryGetCadAttributeName on the attribute list passed in.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Text variables match an attribute by its CAD field name; articles, IO and system variables are filled by the program.
    /// </summary>
    internal sealed class TypicalVariableService : ITypicalVariableService
    {
        public string GetStatus(ITypicalVariable typicalVariable, List<IAttributeBase> moduleAttributes)
        {
            // Included variable types get their caption from the type alone, without looking at
            // attributes: Article, any type whose name contains "IO_", and system for the rest.
            if (typicalVariable.IsIncludedVariableType())
            {
                return MessageCatalog.Lookup(typicalVariable.Type == VariableTypes.Article ? App.ResourceKeys.Caption_Article_Match
                    : typicalVariable.Type.ToString().Contains("IO_") ? App.ResourceKeys.Caption_IO_Match
                    : App.ResourceKeys.Caption_System_Match);
            }

            // Only whether a match exists counts here; the found name is discarded.
            return MessageCatalog.Lookup(typicalVariable.TryGetCadAttributeName(moduleAttributes, out _)
                ? App.ResourceKeys.Caption_Attribute_Match : App.ResourceKeys.Caption_No_Match);
        }

        public string GetMatchingMasterAttributeName(ITypicalVariable typicalVariable, List<IAttributeBase> masterAttributes)
        {
            // The boolean result is ignored, so the name is returned as the out parameter leaves
            // it.
            typicalVariable.TryGetCadAttributeName(masterAttributes, out string name);
            return name;
        }
    }
}
