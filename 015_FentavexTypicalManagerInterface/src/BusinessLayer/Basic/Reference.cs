namespace Fentavex.TypicalManager.Interface.BusinessLayer.Basic
{
    using System.Collections.Generic;
    using Enum;

    /// <summary>
    /// One place where a referable item is used: the kind of the record that points to it and the
    /// column/value pairs that identify that record to a user (Project, Name, Expression...).
    /// </summary>
    public class Reference
    {
        public Reference(EntityType entityType, IDictionary<string, object> identifyingProperties)
        {
            EntityType = entityType;
            IdentifyingProperties = identifyingProperties;
        }

        public EntityType EntityType { get; }

        public IDictionary<string, object> IdentifyingProperties { get; }
    }
}
