/*
 * Declares the contract for filling a System.Data.DataTable from project data: its structure, rows
 * for modules, panels and projects, tag codes, text and numeric lookup lists, project info and
 * hardware columns. All fill methods but the first FillTagCodes overload take an
 * ImportController.ContainerPredicate. Several also take a recursive flag or an includeAttributes
 * flag, so the caller chooses which containers are visited and how deep the fill goes. A separate
 * group of members works on ImportRowProjectStructure rows instead of tables. A read-only progress
 * controller is exposed as well.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Services
{
    public interface IDataTableWriter
    {
        /// <summary>
        /// Has a getter only, so callers can read the controller but cannot replace it through this
        /// interface.
        /// </summary>
        IGuiProgressController ProgressController { get; }

        void FillStructure(DataTable table, ImportController.ContainerPredicate predicate);

        void FillRows(DataTable table, ImportController.ContainerPredicate predicate, bool recursive);

        void FillModuleRows(
            DataTable table,
            bool includeAttributes,
            ModuleType moduleType,
            AttributeFilter filter,
            IEnumerable<Guid> moduleIds,
            ImportController.ContainerPredicate predicate,
            bool recursive);

        /// <summary>
        /// Unlike FillModuleRows, this identifies modules by pairs of a Guid and an optional Guid,
        /// and it also takes the concrete Project.
        /// </summary>
        void FillProjectModuleRows(
            DataTable table,
            bool includeAttributes,
            ModuleType moduleType,
            AttributeFilter filter,
            Project project,
            IEnumerable<(Guid, Guid?)> moduleIds,
            ImportController.ContainerPredicate predicate,
            bool recursive);

        void FillPanelRows(
            DataTable table,
            Panel panel,
            bool includeAttributes,
            ImportController.ContainerPredicate predicate);

        void FillProjectRows(DataTable table, bool includeAttributes, ImportController.ContainerPredicate predicate, Project project);

        /// <summary>
        /// This is the only fill method without a predicate; the overload below adds one and keeps
        /// the same format and recursive arguments.
        /// </summary>
        void FillTagCodes(DataTable table, TagCodeFormat format, bool recursive);

        void FillTagCodes(
            DataTable table,
            TagCodeFormat format,
            ImportController.ContainerPredicate predicate,
            bool recursive);

        void FillTextLookups(
            DataTable table,
            ImportController.ContainerPredicate predicate,
            AttributeLookUpItemListText lookUpList);

        void FillNumericLookups(
            DataTable table,
            ImportController.ContainerPredicate predicate,
            AttributeLookUpItemListNumeric lookUpList);

        void FillProjectInfo(
            DataTable table,
            IProject project,
            bool includeAttributes,
            ImportController.ContainerPredicate predicate);

        /// <summary>
        /// Takes a hardware column configuration along with the project. Like FillProjectInfo, it
        /// accepts the IProject interface, where FillProjectRows and FillProjectModuleRows need the
        /// concrete Project class.
        /// </summary>
        void FillHardwareColumns(
            DataTable table,
            IProject project,
            IImportColumnsHardwareConfiguration configuration,
            bool includeAttributes,
            ImportController.ContainerPredicate predicate);

        /// <summary>
        /// Takes no table, unlike the fill methods, so it acts on state held by the implementation
        /// rather than on a DataTable passed by the caller.
        /// </summary>
        void ResetTable();

        #region gui

        /// <summary>
        /// From here on no member takes a DataTable: the read and compare members take
        /// ImportRowProjectStructure rows, and the clear, finish and close members take no
        /// arguments.
        /// </summary>
        void ReadStructureRow(ImportRowProjectStructure row);

        void CompareStructureRows(
            ImportRowProjectStructure row,
            ImportRowProjectStructure other);

        void ClearStructure();

        void FinishStructure();

        void CloseStructure();

        #endregion
    }
}
