/*
 * One named configuration of an IO format that can be enabled, points back to its IIoFormat and
 * lists its config elements. IIoFormat lists these configurations through IoFormatConfigs.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoFormatConfig : IFentavexOid
    {
        string Name { get; }
        string Description { get; }
        bool Enabled { get; }
        Guid OwnerDefinitionId { get; }

        IIoFormat IoFormat { get; }
        IEnumerable<IIoFormatConfigElement> IoFormatConfigElements { get; }
    }
}
