/*
 * Manages manufacturer groups. It creates and sets up groups, and lists all groups, the group
 * links and the groups that value sets use. It also checks planned removals and deletions before
 * they happen. The Allow, Can and Validate methods return a ValidationResultDto, so a caller can
 * present the outcome before removing groups, group links, manufacturers or a whole project.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IManufacturerGroupService
    {
        IManufacturerGroup Create(string name);
        void Setup(IManufacturerGroup manufacturerGroup);
        ValidationResultDto AllowRemoveGroup(IList<IManufacturerGroup> manufactureGroups);
        ValidationResultDto CanRemoveFromGroup(IEnumerable<IManufacturerGroupLink> manufacturerGroupLinks);
        IEnumerable<IManufacturerGroupLink> GetLinks();
        IEnumerable<IManufacturerGroup> GetUsedByValueSets();
        IEnumerable<IManufacturerGroup> GetGroups();
        ValidationResultDto CanRemoveManufacturers(IList<IManufacturer> manufacturers);

        /// <summary>
        /// A warning naming the project's manufacturer groups that value sets use; null when there are none.
        /// </summary>
        ValidationResultDto ValidateProjectBeforeDeleting(IProject project);
    }
}
