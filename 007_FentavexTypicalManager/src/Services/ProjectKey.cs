/*
 * Identifies a project by its root library id and its Oid, both read once in the constructor by
 * casting the project to two other interfaces.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;

namespace Fentavex.TypicalManager.Services
{
    internal class ProjectKey
    {
        private readonly Guid _projectGlobalId;
        private readonly int _projectOid;
        
        public ProjectKey(Interface.BusinessLayer.BusinessObject.IProject project)
        {
            // A direct cast throws InvalidCastException if the project does not implement that
            // interface.
            _projectGlobalId = ((Interface.BusinessLayer.BusinessObject.ILibrary)project).RootLibraryId;
            _projectOid = ((Interface.BusinessLayer.Basic.IFentavexOid)project).Oid;
        }
    }
}
