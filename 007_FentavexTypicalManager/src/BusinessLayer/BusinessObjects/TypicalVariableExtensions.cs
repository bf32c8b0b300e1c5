/*
 * Decides whether a typical variable's type counts as included and, for included variables only,
 * maps the variable to a CAD attribute name.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class TypicalVariableExtensions
    {
        /// <summary>
        /// Only variables of an included type are matched. The first attribute whose trimmed
        /// CadFieldName equals the trimmed variable name supplies y, so a variable named " DN "
        /// matches CadFieldName "DN". Otherwise y is empty and the result is false.
        /// </summary>
        public static Boolean TryGetCadAttributeName(this ITypicalVariable e, IEnumerable<IAttributeBase> x, out String y)
        {
            if (e.IsIncludedVariableType() == false)
            {
                var attributeByCadFieldName = x.FirstOrDefault(f => f.CadFieldName.Trim() == e.Name.Trim());

                if (attributeByCadFieldName != null)
                {
                    y = attributeByCadFieldName.Name;

                    return true;
                }
            }

            y = String.Empty;

            return false;
        }

        public static Boolean IsIncludedVariableType(this ITypicalVariable typicalVariable)
        {
            var x = typicalVariable.Type;

            // The listed text, line, integer and undefined types return false. Every other type
            // value, including any not listed here, returns true.
            switch (x)
            {
                case VariableTypes.Text:
                case VariableTypes.Undefined:
                case VariableTypes.Integer:
                case VariableTypes.HLine:
                case VariableTypes.HText:
                case VariableTypes.VLine:
                case VariableTypes.SectorLine:
                case VariableTypes.SectorText:
                case VariableTypes.VText:
                    return false;

                default:
                    return true;
            }
        }
    }
}
