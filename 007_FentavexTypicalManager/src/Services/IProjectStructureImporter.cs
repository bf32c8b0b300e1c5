/*
 * Declares the internal steps of a project-structure import. A DataTable and its attribute
 * definitions are converted into a DTO, rows are created or processed, and an import session is
 * applied. ApplyImport is overloaded for the two session kinds, and error text is gathered and
 * read back through GetErrors.
 */
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
    internal interface IProjectStructureImporter
    {
        /// <summary>
        /// Applies a project-structure session; the overload below applies a project session.
        /// </summary>
        void ApplyImport(IProjectStructureImportSession importSession);
        void ApplyImport(IProjectImportSession importSession);
        /// <summary>
        /// Takes and returns the same row type, so the result can be the given row or a replacement
        /// for it.
        /// </summary>
        ImportRowProjectStructure ProcessProjectRow(ImportRowProjectStructure row);
        ImportRowProjectStructure CreateProjectRow(Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProjectProduct projectProduct, DataTableToImportProjectObjectsDto importObjects, ImportProjectStructureType structureType);
        /// <summary>
        /// Pairs attribute definitions with a raw DataTable and returns the DTO that
        /// CreateProjectRow takes.
        /// </summary>
        DataTableToImportProjectObjectsDto ConvertTable(IEnumerable<IAttributeBase> attributes, DataTable table);
        /// <summary>
        /// Returns the gathered errors as a list of strings.
        /// </summary>
        List<string> GetErrors();
    }
}
