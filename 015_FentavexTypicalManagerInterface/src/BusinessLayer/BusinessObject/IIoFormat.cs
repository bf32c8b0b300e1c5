/*
 * A named IO format in a company standard, with an enabled flag and an in-use flag, that lists its
 * configurations and descriptions.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoFormat : IFentavexOid
    {
        bool Enabled { get; }
        string Name { get; }
        string Description { get; }
        bool InUse { get; }
        /// <summary>
        /// RootLibraryId and OwnerDefinitionId are plain Guids here; IIoFormat does not inherit
        /// ILinked, so it offers no GetOwner.
        /// </summary>
        Guid RootLibraryId { get; }
        Guid OwnerDefinitionId { get; }

        ICompanyStandard CompanyStandard { get; }
        IEnumerable<IIoFormatConfig> IoFormatConfigs{ get; }
        IEnumerable<IIoFormatDescription> IoFormatDescriptions { get; }
    }
}
