/*
 * Shows TagStructureFormat objects in a child-form tree grid that works both as a drag source and
 * as a drop target. BuildForm creates the user control, attaches the styling, editor, tooltip,
 * reference and unbound-column handlers, and builds the columns from GetDisplayFields. It calls
 * DoViewChanged last. The Separators cell is greyed and locked whenever a row already has a
 * TagStructure. The styling and editor handlers use the same test, so the cell's look and its
 * editability match. Dropped formats are linked into the target's company standard just after the
 * focused row, and OnDoSetLink always finishes with DoSaveAll.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class TagStructureFormatController : BaseController, IFormPresenter
    {
        /// <summary>
        /// This is the field name of the computed checkmark column. ManageCustomUnboundColumnData
        /// finds the column by comparing against this exact string, so the column definition and
        /// the handler must use the same value.
        /// </summary>
        private const string UnboundIsConformFormat = "Unbound_IsConformFormat";
        /// <summary>
        /// BuildForm creates this control. OnDoSetLink reads its focused row, so BuildForm must run
        /// before any drop is handled.
        /// </summary>
        private BaseTreeViewUC fTagStructureFormatTreeUC;

        public TagStructureFormatController() : base(GuiView.ChildForm)
        {
        }

        public void BuildForm()
        {
            // Both drag modes are enabled, so formats can be dragged out of this grid and dropped
            // into it; drops go through DoAcceptsObjects and OnDoSetLink.
            fTagStructureFormatTreeUC = new BaseTreeViewUC(GuiView.ChildForm, DragDropMode.Target | DragDropMode.Source);
            SetTags(fTagStructureFormatTreeUC);
            SetDelegates(fTagStructureFormatTreeUC);

            fTagStructureFormatTreeUC.GridControl.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
            fTagStructureFormatTreeUC.RowCellSetStyleEvent += DoRowCellSetStyleEvent;
            fTagStructureFormatTreeUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            fTagStructureFormatTreeUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
            // Columns are built from GetDisplayFields. The checkmark column gets its cell values
            // from the handler attached a few lines below, not from a bound property.
            fTagStructureFormatTreeUC.GridController.Configure(typeof(TagStructureFormat), GetDisplayFields());
            fTagStructureFormatTreeUC.SetDragDrop();
            fTagStructureFormatTreeUC.AllowExpandCollapse = false;
            fTagStructureFormatTreeUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;

            // This runs only after every handler and column setting above is in place.
            DoViewChanged(fTagStructureFormatTreeUC);
        }

        /// <summary>
        /// The list is in display order. Only the checkmark and Separators columns start visible;
        /// the rest are hidden at first. The ascending sort on SequenceNumber sets the row order.
        /// </summary>
        private List<GridField> GetDisplayFields()
        {
            List<GridField> displayFields = new List<GridField>();

            string headerIsConformFormat = Language.GetString("Gridheader_IsConformFormat");
            string headerExampleTag = Language.GetString("Gridheader_ExampleTag");
            string headerTagStructure = Language.GetString("Gridheader_TagStructure");
            string headerSeparators = Language.GetString("Gridheader_Separators");
            string headerName = Language.GetString("Gridheader_Name");
            string headerSequenceNumber = Language.GetString("Gridheader_SequenceNumber");
            string headerDefault = Language.GetString("Gridheader_Default");

            displayFields.Add(new GridField(typeof(bool), "Default", headerDefault, visible: false));
            displayFields.Add(new GridField(typeof(string), "Name", headerName, visible: false));
            // This column is a read-only image lookup keyed by UnboundIsConformFormat. Its cell
            // value is the bitmap supplied by ManageCustomUnboundColumnData.
            displayFields.Add(new GridField(typeof(UnboundColumnType), UnboundIsConformFormat, headerIsConformFormat, visible: true, readOnly: true, displayType: GridFieldDisplayFieldType.ImageLookup));
            displayFields.Add(new GridField(typeof(string), "ExampleTag", headerExampleTag, visible: false));
            displayFields.Add(new GridField(typeof(string), "TagStructure", headerTagStructure, visible: false));
            displayFields.Add(new GridField(typeof(string), "Separators", headerSeparators, visible: true));
            // SequenceNumber orders the rows. OnDoSetLink also derives the position of newly
            // linked items from it.
            displayFields.Add(new GridField(typeof(int), "SequenceNumber", headerSequenceNumber, visible: false, sortOrder: DevExpress.Data.ColumnSortOrder.Ascending));

            return displayFields;
        }

        /// <summary>
        /// The handler answers only get-data requests for the checkmark column. When the example
        /// tag does not conform, e.Value is not set, so no image is supplied for that row.
        /// </summary>
        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Zeigt das grüne Häkchen für das Example Tag an
            if (e.Column.FieldName == UnboundIsConformFormat && e.IsGetData)
            {
                // The pattern match also skips any row that is not a TagStructureFormat.
                if (e.Row is TagStructureFormat tagStructureFormat && tagStructureFormat.IsExampleConformFormat)
                {
                    e.Value = GuiSupport.GetSelectSignBitmap();
                }
            }
        }

        /// <summary>
        /// Greys the Separators cell once TagStructure is non-empty. DoBeforeShowingGridEditor
        /// applies the identical condition, so a greyed cell is never editable.
        /// </summary>
        private void DoRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (sender is GridView gv && e.Column.FieldName == "Separators")
            {
                if (gv.GetRow(e.RowHandle) is TagStructureFormat tagStructureFormat)
                {
                    if (!tagStructureFormat.TagStructure.IsNullOrEmpty())
                    {
                        e.Appearance.BackColor = Appearance.ItemDisabledColor;
                    }
                }
            }
        }

        /// <summary>
        /// This is the editing counterpart of DoRowCellSetStyleEvent. It only ever sets ReadOnly to
        /// true, never back to false, so cells in rows without a TagStructure keep whatever setting
        /// they already had.
        /// </summary>
        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (sender is GridView gv && e.Column.FieldName == "Separators")
            {
                if (gv.GetRow(e.RowHandle) is TagStructureFormat tagStructureFormat)
                {
                    if (!tagStructureFormat.TagStructure.IsNullOrEmpty())
                    {
                        e.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Supplies fixed help texts for ExampleTag, TagStructure and Separators cells. Any other
        /// column or position leaves e.Info unchanged, so no tooltip is shown there.
        /// </summary>
        private void DoToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is GridControl gc))
            {
                return;
            }

            // Every early return leaves this null, so the finally block assigns e.Info only when a
            // text was actually found.
            ToolTipControlInfo info = null;
            try
            {
                if (!(gc.GetViewAt(e.ControlMousePosition) is GridView gv))
                {
                    return;
                }

                GridHitInfo gvHitInfo = gv.CalcHitInfo(e.ControlMousePosition);
                // Column headers, empty space and row indicators produce no tooltip.
                if (gvHitInfo.HitTest != GridHitTest.RowCell)
                {
                    return;
                }

                string toolTipText = string.Empty;
                switch (gvHitInfo.Column.FieldName)
                {
                    case "ExampleTag":
                        toolTipText = Language.GetString("ToolTip_TagStructureFormat_ExampleTag_Text");
                        break;
                    case "TagStructure":
                        toolTipText = Language.GetString("ToolTip_TagStructureFormat_TagStructure_Text");
                        break;
                    case "Separators":
                        toolTipText = Language.GetString("ToolTip_TagStructureFormat_Separators_Text");
                        break;
                }

                if (toolTipText.IsNullOrEmpty())
                {
                    return;
                }

                // The key combines the row handle and the field name; for example, row 3 in
                // Separators gives "3Separators". Each cell is therefore a distinct tooltip
                // object, and the tooltip refreshes when the pointer moves to another cell.
                info = new ToolTipControlInfo(gvHitInfo.RowHandle.ToString() + gvHitInfo.Column.FieldName, toolTipText);
            }
            finally
            {
                if (info != null)
                {
                    e.Info = info;
                }
            }
        }

        /// <summary>
        /// Only TagStructureFormat instances are passed to the service; any other object is ignored
        /// without notice.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            if (fentavexObject is TagStructureFormat tagStructureFormat)
            {
                BusinessServices.TagStructureFormatService.AddTagStructureFormat(tagStructureFormat);
            }
        }

        /// <summary>
        /// Both sides are cast to ICopyable with as. If the source is not copyable, nothing
        /// happens; a destination that is not copyable is passed as null.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            ExecuteWaitAction(() =>
                (source as ICopyable)?.Copy(destination as ICopyable));
        }

        /// <summary>
        /// Acceptance depends only on the first dragged object: it must be a TagStructureFormat,
        /// the drop target must be one too, and the linker then decides against the target's
        /// company standard. An empty source list returns false immediately.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            if (e.XpoSources.Count == 0)
            {
                return false;
            }

            if (!(e.XpoSources.FirstOrDefault() is TagStructureFormat))
            {
                return false;
            }

            if (e.Target is TagStructureFormat tf)
            {
                return BusinessServices.Linker.Accepts(tf.CompanyStandard, e.XpoSources.FirstOrDefault() as ILinked);
            }

            return false;
        }

        /// <summary>
        /// Links every dragged object into the target's company standard at the position after the
        /// focused row. For example, a focused SequenceNumber of 4 gives 5. If any check fails,
        /// LinkedItems is left unset.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            if (e.XpoSources.FirstOrDefault() is TagStructureFormat)
            {
                if (e.Target is TagStructureFormat tf)
                {
                    if (fTagStructureFormatTreeUC.GridView.GetFocusedRow() is TagStructureFormat tagStructureFormat)
                    {
                        int sequenceNumber = tagStructureFormat.SequenceNumber + 1;
                        e.LinkedItems = BusinessServices.Linker.Link(tf.CompanyStandard, e.XpoSources.Cast<ILinked>().ToList(), sequenceNumber);
                    }
                }
            }

            // Runs whether or not a link was made.
            DoSaveAll();
        }
    }
}
