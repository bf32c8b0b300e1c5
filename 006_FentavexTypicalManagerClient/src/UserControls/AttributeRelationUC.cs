/*
 * Builds the attribute relation screen: a relation tree and a relation pivot grid in a horizontal
 * split, a row of action buttons above them, and a properties panel on the right. Every action
 * button and the type button collect the attributes under the selected pivot cells through
 * GetAllSelectedItems and pass them on in event args; the control itself never changes relations.
 * Create and remove-from-relation first raise an approval event and raise the change only when it
 * is accepted. The fSettingProperties flag is set while the host pushes a relation into the panel,
 * so that filling the source editor is not reported back as a user change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using ResourceHelper = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The attribute relations of a product: the relation tree above, the relation table (pivot grid) below, the
    /// buttons that act on the attributes of the selected table cells, and the properties of the selected relation.
    /// </summary>
    public class AttributeRelationUC : BaseUC
    {
        /// <summary>
        /// Docked controls added later are laid out first, so in the properties group these read
        /// top to bottom as take-over, type, id, change-type button, source editor and message, the
        /// reverse of the AddRange order.
        /// </summary>
        private readonly CheckEdit fTakeOverCheck = new CheckEdit { Enabled = false, Dock = DockStyle.Top };
        private readonly LabelControl fTypeLabel = new LabelControl { Dock = DockStyle.Top };
        private readonly LabelControl fIdLabel = new LabelControl { Dock = DockStyle.Top };
        private readonly SimpleButton fChangeTypeButton = new SimpleButton { Dock = DockStyle.Top, Text = ResourceHelper.GetString("Caption_SelectAttributeRelationType") };
        private readonly GridLookUpEdit fSourceEdit = new GridLookUpEdit { Dock = DockStyle.Top };
        private readonly LabelControl fMessageLabel = new LabelControl { Dock = DockStyle.Top };
        /// <summary>
        /// True only inside the two SetSelectedAttributeRelationProperties overloads; the source
        /// editor's change handler checks it so that values set in code do not raise
        /// OnSourceAttributeChanged.
        /// </summary>
        private bool fSettingProperties;

        public AttributeRelationUC()
        {
            TreeList = new BaseDBTreeListUC { Dock = DockStyle.Fill };
            PivotGrid = new AttributeRelationPivotGridUC { Dock = DockStyle.Fill };
            var splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            splitContainer.Panel1.Controls.Add(TreeList);
            splitContainer.Panel2.Controls.Add(PivotGrid);
            // The split container is added first and the properties group and button row after it,
            // so those two are docked first and the split fills what remains.
            Controls.Add(splitContainer);

            var properties = new GroupControl { Dock = DockStyle.Right, Width = 260, Text = ResourceHelper.GetString("Caption_AttributeRelationProperties") };
            properties.Controls.AddRange(new Control[] { fMessageLabel, fSourceEdit, fChangeTypeButton, fIdLabel, fTypeLabel, fTakeOverCheck });
            Controls.Add(properties);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // The buttons run left to right in this order; only the first two go through the
            // approval step in Change, and the rest raise their event directly with the current
            // selection or with empty args.
            buttons.Controls.AddRange(new Control[]
            {
                Button("ToolTip_CreateAttributeRelationTitle", (s, e) => Change(OnAcceptCreateAttributeRelation, OnCreateAttributeRelation)),
                Button("ToolTip_RemoveFromAttributeRelationTitle", (s, e) => Change(OnAcceptRemoveAttributesFromRelation, OnRemoveAttributesFromRelation)),
                Button("ToolTip_RemoveAttributeRelationTitle", (s, e) => OnRemoveAttributeRelations?.Invoke(this, new OnCollectionChangingEventArgs<IAttributeRelatable>(SelectedItems()))),
                Button("ToolTip_ShowInTreeTitle", (s, e) => OnShowInTree?.Invoke(this, new OnCollectionChangedEventArgs<IAttributeRelatable>(SelectedItems()))),
                Button("ToolTip_ShowInRelationTableTitle", (s, e) => OnShowInRelationTable?.Invoke(this, EventArgs.Empty)),
                Button("ToolTip_ResetTreeTitle", (s, e) => OnResetRelationTree?.Invoke(this, EventArgs.Empty)),
                Button("ToolTip_ResetRelationTableTitle", (s, e) => OnResetRelationTable?.Invoke(this, EventArgs.Empty))
            });
            Controls.Add(buttons);

            fChangeTypeButton.Click += (s, e) => OnChangeAttributeRelationType?.Invoke(this, new OnCollectionChangedEventArgs<IAttributeRelatable>(SelectedItems()));
            // Without the flag check, every SetSelectedAttributeRelationProperties call would
            // report its own EditValue assignment as if the user had picked a new source.
            fSourceEdit.EditValueChanged += (s, e) => { if (!fSettingProperties) OnSourceAttributeChanged?.Invoke(fSourceEdit, e); };
            // The display text request is passed on with the editor's own sender and args, so the
            // host can write e.DisplayText directly.
            fSourceEdit.Properties.CustomDisplayText += (s, e) => OnCustomDisplayTextSourceAttribute?.Invoke(s, e);
            // Every change of the pivot cell selection sends the host the attributes under the new
            // selection.
            PivotGrid.FentavexPivotGrid.CellSelectionChanged += (s, e) => OnAttributeSelectionChanged?.Invoke(this, new OnCollectionChangedEventArgs<IAttributeRelatable>(SelectedItems()));
        }

        public event EventHandler<OnRequestApprovalCollectionChangingEventArgs<IAttributeRelatable>> OnAcceptCreateAttributeRelation;
        public event EventHandler<OnCollectionChangingEventArgs<IAttributeRelatable>> OnCreateAttributeRelation;
        public event EventHandler<OnRequestApprovalCollectionChangingEventArgs<IAttributeRelatable>> OnAcceptRemoveAttributesFromRelation;
        public event EventHandler<OnCollectionChangingEventArgs<IAttributeRelatable>> OnRemoveAttributesFromRelation;
        public event EventHandler<OnCollectionChangingEventArgs<IAttributeRelatable>> OnRemoveAttributeRelations;
        public event EventHandler OnShowInRelationTable;
        public event EventHandler<OnCollectionChangedEventArgs<IAttributeRelatable>> OnShowInTree;
        public event EventHandler<OnCollectionChangedEventArgs<IAttributeRelatable>> OnChangeAttributeRelationType;
        public event EventHandler<OnCollectionChangedEventArgs<IAttributeRelatable>> OnAttributeSelectionChanged;
        public event EventHandler OnResetRelationTable;
        public event EventHandler OnResetRelationTree;
        public event EventHandler OnSourceAttributeChanged;
        public event CustomDisplayTextEventHandler OnCustomDisplayTextSourceAttribute;

        public BaseDBTreeListUC TreeList { get; }

        public AttributeRelationPivotGridUC PivotGrid { get; }

        /// <summary>
        /// The attributes under the selected and the focused cells of the relation table, each once.
        /// </summary>
        public IEnumerable<IAttributeRelatable> GetAllSelectedItems()
        {
            // The focused cell is added to the multi-selection and duplicate cells are dropped, so
            // a single click with no multi-selection still yields that cell's attributes.
            var grid = PivotGrid.FentavexPivotGrid;
            var attributes = PivotGrid.DataSource;
            // With no data behind the grid there is nothing to map row indexes to, so the result
            // is empty.
            if (attributes == null) return Enumerable.Empty<IAttributeRelatable>();
            var cells = grid.Cells.MultiSelection.SelectedCells.Concat(new[] { grid.Cells.FocusedCell }).Distinct();
            return cells.SelectMany(cell =>
                {
                    // The drill-down rows of a cell are the data source rows summarised in it, and
                    // ListSourceRowIndex points each of them back into DataSource; a null
                    // drill-down counts as zero rows.
                    var rows = grid.CreateDrillDownDataSource(cell.X, cell.Y);
                    // Indexes outside DataSource are dropped and attributes reached from several
                    // cells appear once; for example, cells that drill down to rows 3 and 5 and to
                    // rows 5 and 7 give attributes 3, 5 and 7.
                    return Enumerable.Range(0, rows?.RowCount ?? 0).Select(i => rows[i].ListSourceRowIndex);
                })
                .Where(index => index >= 0 && index < attributes.Count)
                .Select(index => attributes[index])
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Shows one relation: its take-over flag, type and id; the source attribute is chosen among its attributes. The
        /// type can be changed when the relation is changeable and no attribute read-only, the source when it has no
        /// take-over either.
        /// </summary>
        public void SetSelectedAttributeRelationProperties(bool takeOver, bool changeAble, string relationType, int? relationId, IAttributeBase sourceAttribute, bool anyReadOnly)
        {
            // The try/finally clears the flag even if a control throws, so later user edits are
            // still reported.
            fSettingProperties = true;
            try
            {
                fMessageLabel.Text = string.Empty;
                fTakeOverCheck.Checked = takeOver;
                fTypeLabel.Text = $"{ResourceHelper.GetString("Caption_SelectedAttributeRelationType")}: {relationType}";
                // A null relationId adds nothing after the colon.
                fIdLabel.Text = $"{ResourceHelper.GetString("Caption_SelectedAttributeRelationId")}: {relationId}";
                fChangeTypeButton.Enabled = changeAble && !anyReadOnly;
                // The source choices are taken from the first selected attribute that has a
                // relation, not from sourceAttribute; when no selected attribute has one, the list
                // becomes null.
                fSourceEdit.Properties.DataSource = GetAllSelectedItems().Select(a => a.AttributeRelation).FirstOrDefault(r => r != null)?.AttributeBases.ToList();
                fSourceEdit.EditValue = sourceAttribute;
                // For example, takeOver true with changeAble true and nothing read-only leaves the
                // type button enabled and the source editor disabled.
                fSourceEdit.Enabled = !takeOver && !anyReadOnly;
            }
            finally
            {
                fSettingProperties = false;
            }
        }

        /// <summary>
        /// Shows a message instead of a relation (null shows nothing); nothing can be changed then.
        /// </summary>
        public void SetSelectedAttributeRelationProperties(string message)
        {
            // Same guard as the other overload, because clearing EditValue below would otherwise
            // raise OnSourceAttributeChanged.
            fSettingProperties = true;
            try
            {
                fMessageLabel.Text = message ?? string.Empty;
                fTakeOverCheck.Checked = false;
                fTypeLabel.Text = fIdLabel.Text = string.Empty;
                fChangeTypeButton.Enabled = fSourceEdit.Enabled = false;
                fSourceEdit.EditValue = null;
            }
            finally
            {
                fSettingProperties = false;
            }
        }

        /// <summary>
        /// The source attribute editor shows its choices in the given view, by the given display member.
        /// </summary>
        public void SetAttributeSourceLookupData(GridFieldLookupData lookupData)
        {
            // A null view keeps the popup view the editor already has, while the display and value
            // members are always replaced.
            if (lookupData.GridView != null) fSourceEdit.Properties.PopupView = lookupData.GridView;
            fSourceEdit.Properties.DisplayMember = lookupData.DisplayField;
            fSourceEdit.Properties.ValueMember = lookupData.ValueMember;
        }

        /// <summary>
        /// A separate list per call, so each event args object gets its own collection.
        /// </summary>
        private List<IAttributeRelatable> SelectedItems() => GetAllSelectedItems().ToList();

        /// <summary>
        /// Asks the approval handler first; the change is raised only when it accepts.
        /// </summary>
        private void Change(EventHandler<OnRequestApprovalCollectionChangingEventArgs<IAttributeRelatable>> approval, EventHandler<OnCollectionChangingEventArgs<IAttributeRelatable>> change)
        {
            // Both events share one snapshot of the selection, so the change is applied to exactly
            // the collection that was approved.
            var approvalArgs = new OnRequestApprovalCollectionChangingEventArgs<IAttributeRelatable>(SelectedItems());
            approval?.Invoke(this, approvalArgs);
            // The change is raised only when Accepted is true after all approval handlers have
            // run.
            if (approvalArgs.Accepted)
                change?.Invoke(this, new OnCollectionChangingEventArgs<IAttributeRelatable>(approvalArgs.Collection));
        }

        /// <summary>
        /// The caption is read from the resources by name.
        /// </summary>
        private static SimpleButton Button(string captionName, EventHandler click)
        {
            var button = new SimpleButton { Text = ResourceHelper.GetString(captionName), AutoSize = true, Margin = new Padding(2) };
            button.Click += click;
            return button;
        }
    }
}
