/*
 * Declares public contracts for the project-structure import: merging import rows into existing
 * product structures, validating project products and their tag formats, and filtering and
 * grouping selection electricals. Validation results come back as DTOs, and GetValidationMessage
 * turns the detailed result into text.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    public interface IProductStructureMerger
    {
        /// <summary>
        /// Takes the import rows together with the existing items and the empty-values flag that
        /// IImportSession.ImportEmptyValues exposes.
        /// </summary>
        void MergeProductStructures<T>(IEnumerable<ImportRowProductStructureBase<T>> importRows, IEnumerable<T> existingItems, bool importEmptyValues)
            where T : IProductStructureBase;
    }

    public interface IProjectProductValidator
    {
        /// <summary>
        /// includeDetails controls whether the returned result carries details, the form that
        /// GetValidationMessage takes.
        /// </summary>
        ValidationResultWithDetailsDto ValidateProjectProducts(IList<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ProjectProduct> projectProducts, bool includeDetails);
        void RemoveProjectProduct(Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ProjectProduct projectProduct);
        ValidationResultDto ValidateProjectProduct(IProjectProduct projectProduct);
        /// <summary>
        /// Checks a given tag name against a given ITagStructureFormat for one project product.
        /// </summary>
        ValidationResultDto ValidateProductTagFormat(IProjectProduct projectProduct, string tagName, ITagStructureFormat tagStructureFormat);
        string GetValidationMessage(ValidationResultWithDetailsDto validationResult);
    }

    public interface ISelectionTypicalGrouper
    {
        /// <summary>
        /// Takes a list and returns a list of the same element type.
        /// </summary>
        List<ISelectionTypicalElectrical> FilterSelectionElectricals(List<ISelectionTypicalElectrical> selectionElectricals);
        /// <summary>
        /// Both grouping methods return lists keyed by string and take the same input; they differ
        /// only in name.
        /// </summary>
        IDictionary<string, List<ISelectionTypicalElectrical>> GroupSelectionElectricals(IEnumerable<ISelectionTypicalElectrical> selectionElectricals);
        IDictionary<string, List<ISelectionTypicalElectrical>> GroupSelectionElectricalsByKey(IEnumerable<ISelectionTypicalElectrical> selectionElectricals);
    }
}
