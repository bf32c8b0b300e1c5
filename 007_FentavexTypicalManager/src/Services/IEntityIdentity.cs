using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Defines the minimum information that identifies a 'FentavexBase' object.
  /// </summary>
  public interface IEntityIdentity
  {
    /// <summary>
    /// The entity type of the <see cref="IEntityBase"/>
    /// </summary>
    EntityType EntityType { get; }

    /// <summary>
    /// The key of the <see cref="IEntityBase"/>
    /// </summary>
    Guid EntityKey { get; }

    /// <summary>
    /// Dictionary with property-value pairs that identify the <see cref="IEntityBase"/>
    /// </summary>
    IDictionary<string, object> IdentifyingProperties { get; }
  }
}
