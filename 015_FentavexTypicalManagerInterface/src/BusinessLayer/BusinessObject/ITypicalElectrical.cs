using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Redeclares the geometry members with setters using the new keyword. Writes through the base
    /// ITypicalConfiguration reference stay unavailable.
    /// </summary>
    public interface ITypicalElectrical : ITypicalPlugin, ITypicalConfiguration
    {
        Guid DefinitionId { get; }

        // ReSharper disable once RedundantOverriddenMember
        new double Width { get; set; }

        // ReSharper disable once RedundantOverriddenMember
        new double Height { get; set; }

        // ReSharper disable once RedundantOverriddenMember
        new Direction PlacementDirection { get; set; }

        // ReSharper disable once RedundantOverriddenMember
        new bool Stamp { get; set; }

        // ReSharper disable once RedundantOverriddenMember
        new bool AllowPositionChanges { get; set; }
    }
}
