/*
 * Builds a warning before a project is deleted, from the project's manufacturer group links. The
 * linked groups are filtered by IsUsedByValueSet, and their names are appended to the catalog
 * warning.
 */
using System;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services;

public partial class ManufacturerGroupService
{
    /// <summary>
    /// Deleting a project whose manufacturer groups value sets use asks first, naming those groups.
    /// </summary>
    public ValidationResultDto ValidateProjectBeforeDeleting(IProject project)
    {
        // OfType keeps only ManufacturerGroup instances, so a null group or any other
        // implementation is dropped before IsUsedByValueSet runs.
        var groups = project.ProjectManufacturerGroupLinks.Select(l => l.ManufacturerGroup).OfType<ManufacturerGroup>()
            .Where(IsUsedByValueSet).Select(g => g.Name).ToList();
        // Null means no warning. For example, groups A and B give the warning text, a newline,
        // then "A, B".
        return groups.Count == 0 ? null
            : new ValidationResultDto(MessageCatalog.Lookup(App.ResourceKeys.Warning_ManufacturerGroupUsedInValuesetConfig) + Environment.NewLine + string.Join(", ", groups));
    }
}
