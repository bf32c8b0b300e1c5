using System;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities.BusinessObject
{
    /// <summary>
    /// The definition an entity derives from.
    /// </summary>
    internal interface IEntityDefinitionBase
    {
        Guid DefinitionId { get; }
    }

    /// <summary>
    /// The general part of a module: its definition.
    /// </summary>
    internal interface ModuleGeneralInformation
    {
        IEntityDefinitionBase Definition { get; }

        Guid DefinitionId { get; }
    }
}
