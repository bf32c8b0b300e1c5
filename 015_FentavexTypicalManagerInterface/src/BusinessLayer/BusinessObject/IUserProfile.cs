/*
 * User profile: a name, a permissions string, a definition Guid and a public flag.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IUserProfile : IFentavexOid
    {
        string Name { get; }
        string UserPermissions { get; }
        Guid DefinitionId { get; }
        bool Public { get; }
    }
}
