using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Defines an interface for the controller that builds a tree
    /// </summary>
    public interface ITreeController : IEditorController
    {
        /// <summary>
        /// Updates the display fields.
        /// </summary>
        /// <param name="displayFields">The display fields.</param>
        void UpdateDisplayFields(List<GridField> displayFields);

        /// <summary>
        /// Gets the type of the repository item from grid field display field.
        /// </summary>
        /// <param name="gridField">The grid field.</param>
        /// <returns>RepositoryItem.</returns>
        RepositoryItem GetRepositoryItemFromGridFieldDisplayFieldType(GridField gridField);

        /// <summary>
        /// Updates the columns that will hold the display fields.
        /// </summary>
        /// <param name="displayFields">The display fields.</param>
        void UpdateColumns(IReadOnlyCollection<GridField> displayFields);
    }
}
