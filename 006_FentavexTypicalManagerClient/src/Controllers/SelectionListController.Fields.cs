/*
 * Stores the selection list controller's dependencies in get-only properties that its constructor
 * sets once. It also keeps the field names of two unbound grid columns as constants.
 */
using System;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class SelectionListController
    {
        // Field names of the left grid's unbound type and unit columns.
        private const string ColumnNameType = "UnboundType";
        private const string ColumnNameUnit = "UnboundUnit";

        /// <summary>
        /// The base constructor runs first with GuiView.Edit; then each argument is stored as
        /// given, with no null check.
        /// </summary>
        public SelectionListController(ISelectionListDisplayFieldsBuilder displayFieldsBuilder, IAttributeLookUpService attributeLookUpService,
            IReferenceController referenceController, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender,
            ILookUpItemValueToolTipExtender toolTipExtender, IImportExportSelectionListTextValueController importSelectionListTextValueController,
            IImportExportSelectionListNumericValueController importSelectionListNumericValueController) : base(GuiView.Edit)
        {
            DisplayFieldsBuilder = displayFieldsBuilder;
            AttributeLookUpService = attributeLookUpService;
            ReferenceController = referenceController;
            // Storing the Lazy does not create the extender; that happens on the first read of
            // Value.
            GridColumnHeaderRefreshExtender = gridColumnHeaderRefreshExtender;
            ToolTipExtender = toolTipExtender;
            ImportSelectionListTextValueController = importSelectionListTextValueController;
            ImportSelectionListNumericValueController = importSelectionListNumericValueController;
        }

        /// <summary>
        /// True until ShowAsPopup clears it.
        /// </summary>
        private bool AllowFindAllReferences { get; set; } = true;

        /// <summary>
        /// Get-only, so these references cannot change after construction.
        /// </summary>
        private ISelectionListDisplayFieldsBuilder DisplayFieldsBuilder { get; }

        private IAttributeLookUpService AttributeLookUpService { get; }

        private IReferenceController ReferenceController { get; }

        private Lazy<IGridColumnRefreshInUseExtender> GridColumnHeaderRefreshExtender { get; }

        private ILookUpItemValueToolTipExtender ToolTipExtender { get; }

        private IImportExportSelectionListTextValueController ImportSelectionListTextValueController { get; }

        private IImportExportSelectionListNumericValueController ImportSelectionListNumericValueController { get; }
    }
}
