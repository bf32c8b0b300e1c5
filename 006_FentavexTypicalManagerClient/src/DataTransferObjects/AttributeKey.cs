/*
 * Identifies an attribute by owner definition id, module oid, module function and attribute name,
 * with value equality so it can act as a dictionary or set key. The hash comes from all four parts
 * joined as text, so equal keys hash alike but different keys can collide, e.g. oid 1 with
 * function "2x" and oid 12 with function "x" both give "…12x…".
 */
using System;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
{
    internal class AttributeKey
    {
        public AttributeKey(Guid ownerDefinitionId, int moduleOid, string function, string attributeName)
        {
            OwnerDefinitionId = ownerDefinitionId;
            ModuleOid = moduleOid;
            AttributeName = attributeName;
            ModuleFunction = function;
        }

        public Guid OwnerDefinitionId { get; }

        public int ModuleOid { get; }

        public string ModuleFunction { get; }

        public string AttributeName { get; }

        public override bool Equals(object obj)
        {
            var key = obj as AttributeKey;

            if (key == null)
            {
                return false;
            }

            // The strings use ordinal equality, so two keys whose function or name are both null
            // still match.
            return
                key.OwnerDefinitionId == OwnerDefinitionId &&
                key.ModuleOid == ModuleOid &&
                key.ModuleFunction == ModuleFunction &&
                key.AttributeName == AttributeName;
        }

        /// <summary>Serves as the default hash function.</summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"></see>.</returns>
        public override int GetHashCode() => string.Concat(OwnerDefinitionId, ModuleOid, ModuleFunction, AttributeName).GetHashCode();
    }
}
