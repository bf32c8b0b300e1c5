/*
 * Declares internal contracts that act on single ProjectRow and HardwareRow import rows: merging,
 * validating, preparing, committing, storing, resetting and clearing them. Several methods pair a
 * HardwareRow with its ImportRowHardwareStructure. Every method returns void. IRowClearer also
 * clears whole project and project-structure sessions.
 */
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;

namespace Fentavex.TypicalManager.Services
{
    internal interface IProductRowMerger
    {
        void MergeProjectRow(ProjectRow row);
        void MergeHardwareRow(HardwareRow row);
        /// <summary>
        /// T must implement IProductStructureBase; ClearProductRows has the same constraint.
        /// </summary>
        void ValidateRows<T>(ImportRowProductStructureBase<T> row)
            where T : Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProductStructureBase;
    }

    internal interface IHardwareRowMerger
    {
        void MergeHardwareRowData(HardwareRow row);
        /// <summary>
        /// Takes the HardwareRow together with its ImportRowHardwareStructure, as AddHardwareRow,
        /// StoreHardwareRow and UpdateHardwareRow do.
        /// </summary>
        void ApplyHardwareRow(HardwareRow row, ImportRowHardwareStructure importRow);
    }

    internal interface IHardwareRowProcessor
    {
        void PrepareHardwareRow(HardwareRow row);
        void CommitHardwareRow(HardwareRow row);
        void AddHardwareRow(HardwareRow row, ImportRowHardwareStructure importRow);
    }

    internal interface IHardwareRowWriter
    {
        void ValidateHardwareRow(HardwareRow row);
        void ProcessHardwareRow(HardwareRow row);
        void StoreHardwareRow(HardwareRow row, ImportRowHardwareStructure importRow);
    }

    internal interface IHardwareRowResetter
    {
        void ResetHardwareRow(HardwareRow row);
        void ResetProjectRow(ProjectRow row);
        void UpdateHardwareRow(HardwareRow row, ImportRowHardwareStructure importRow);
    }

    internal interface IRowClearer
    {
        /// <summary>
        /// Clears a whole session; the two methods below clear a single row.
        /// </summary>
        void ClearProjectImport(IProjectImportSession importSession);
        void ClearProjectStructureImport(IProjectStructureImportSession importSession);
        void ClearHardwareRow(HardwareRow row);
        void ClearProductRows<T>(ImportRowProductStructureBase<T> row)
            where T : Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IProductStructureBase;
    }
}
