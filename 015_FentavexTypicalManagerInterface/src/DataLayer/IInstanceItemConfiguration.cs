/*
 * Holds the items of one project configuration calculation together with its context: project,
 * language, user, creation time and the configurable-attributes flag. SetContext supplies that
 * context after construction. Because it extends System.Data.IDataReader, it can be passed
 * anywhere an IDataReader is accepted and read row by row.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IInstanceItemConfiguration :IDataReader
    {
        Guid ProjectConfigurationCalculationId { get; }
        DateTime CreatedOn { get; }
        int ProjectId { get; }
        Guid? LanguageId { get; }
        string CreatedByUser { get; }
        bool AttributesAreConfigurable { get; }
        List<ProjectConfigurationCalculationItemDto> Items { get; }

        void Add(ProjectConfigurationCalculationItemDto item);
        void AddRange(List<ProjectConfigurationCalculationItemDto> items);
        void SetContext(string userName, int projectId, Guid? languageGlobalId, bool attributesAreConfigurable);
    }
}
