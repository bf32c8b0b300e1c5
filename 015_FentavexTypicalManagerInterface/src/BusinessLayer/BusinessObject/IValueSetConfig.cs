/*
 * Configuration of a value set, identified by a definition Guid and listing its config attributes.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IValueSetConfig : IFentavexOid
    {
        Guid DefinitionId { get; }

        IValueSet ValueSet { get; }

        IEnumerable<IValueSetConfigAttribute> ValueSetConfigAttributes { get; }
    }
}
