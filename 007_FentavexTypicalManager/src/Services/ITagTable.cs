/*
 * Declares the import session contracts. The base session holds an imported DataTable and a state
 * and offers Validate, Import and Clear along with helpers that run an action over each item of a
 * collection. Two derived sessions add a project, a structure type and typed lists of import rows,
 * which the importer, row merger and row clearer contracts take as input. Every session is
 * IDisposable, so callers dispose it when they are done.
 */
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    ///     interface for all Importtable
    /// </summary>
    public interface IImportSession : System.IDisposable
    {
        /// <summary>
        /// Read-only here; IProductStructureMerger.MergeProductStructures takes the same flag as a
        /// parameter.
        /// </summary>
        bool ImportEmptyValues { get; }
        DataTable ImportedTable { get; }
        /// <summary>
        /// Has the ImportController.ContainerPredicate delegate type.
        /// </summary>
        ImportController.ContainerPredicate AfterValidation { get; }
        ImportState State { get; }
        void Validate();
        void Import();
        void Clear();
        /// <summary>
        /// Runs the action for each item of a read-only collection and returns a bool for the whole
        /// run.
        /// </summary>
        bool ProcessEach<T>(System.Collections.Generic.IReadOnlyCollection<T> items, System.Action<T> action);
        /// <summary>
        /// Same as the overload above, with a WaitAction argument added.
        /// </summary>
        bool ProcessEach<T>(System.Collections.Generic.IReadOnlyCollection<T> items, Fentavex.TypicalManager.Interface.Enum.WaitAction waitAction, System.Action<T> action);
    }

    /// <summary>
    ///     interface for Datatable Hardware
    /// </summary>
    public interface IProjectImportSession : IImportSession, System.IDisposable
    {
        /// <summary>
        /// Settable here, whereas Project2 on the internal structure session is read-only.
        /// </summary>
        Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject Project { get; set; }
        Fentavex.TypicalManager.Interface.BusinessLayer.Enum.ImportProjectStructureType StructureType { get; }
        /// <summary>
        /// Exposed as a mutable List, so callers can add or remove rows through it.
        /// </summary>
        List<Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects.ImportRowHardwareStructure> ImportRowHardwareStructure { get; }
    }

    /// <summary>
    /// Internal session kind that IProjectStructureImporter.ApplyImport and
    /// IRowClearer.ClearProjectStructureImport take.
    /// </summary>
    internal interface IProjectStructureImportSession : IImportSession, System.IDisposable
    {
        Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProject Project2 { get; }
        Fentavex.TypicalManager.Interface.BusinessLayer.Enum.ImportProjectStructureType ImportType { get; }
        /// <summary>
        /// Row, tag and structure lists are kept apart, so each can be read on its own.
        /// </summary>
        List<Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects.ImportRowProjectStructure> ImportedProjectStructureRows { get; }
        List<Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects.ImportTagStructure> ImportedTagStructure { get; }
        List<Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects.ImportProjectStructure> ImportedProjectStructure { get; }
    }
}
