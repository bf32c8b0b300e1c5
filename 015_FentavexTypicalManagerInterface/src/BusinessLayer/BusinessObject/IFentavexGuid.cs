using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Entities that expose a Guid identity, in addition to whatever IFentavexBase provides.
    /// </summary>
    public interface IFentavexGuid : IFentavexBase
    {
        Guid GlobalId { get; }
    }
}
