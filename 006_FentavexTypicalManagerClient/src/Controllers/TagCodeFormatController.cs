/*
 * Runs a two-pane editor: the left grid lists tag code formats, and the right tree shows and edits
 * the items of the format focused on the left. BuildForm fills the grid and sets up the tree's
 * columns. DoOnChanged stores the focused entity in fActiveTagCodeFormat and reloads the tree from
 * it, and tree handlers later create, copy, link or unlink items against that format. Adding a
 * format is a two-step handoff: OnBeforeAddNewRow asks for a format type and DoAddBase applies it.
 * While a new or copied tree row is being edited, the left grid stays disabled and a KeyUp hook
 * stays attached until the row validates or Escape is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using Ninject;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;


namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class TagCodeFormatController : SplitViewController, IFormPresenter
    {
        #region Fields

        /// <summary>
        /// Created in CreateRightViewUC and used by every tree handler, so it is null until the
        /// base asks for the right view.
        /// </summary>
        private NewLevelTreeUC fTagCodeFormatTreeUC;
        
        /// <summary>
        /// Set through an "as" cast in DoOnChanged, so it is null whenever the focused entity is
        /// not a TagCodeFormat. It is also the fallback owner when a drop target gives none.
        /// </summary>
        private TagCodeFormat fActiveTagCodeFormat;
        /// <summary>
        /// Carries the type picked in the add dialog to DoAddBase. Null means no choice is pending.
        /// It is cleared before the dialog opens and again once used, so a cancelled or earlier
        /// choice never reaches a later add.
        /// </summary>
        private TagCodeFormatType? fAddTagCodeFormatType;

        /// <summary>
        /// The language service is resolved only on first use of Value, which happens when item
        /// columns are built or an import starts.
        /// </summary>
        private readonly Lazy<ILanguageService> fLanguageService;

        #endregion

        #region CT


        public TagCodeFormatController() : base(GuiView.Model)
        {
             fLanguageService = new Lazy<ILanguageService>(ServiceLocator.Get<ILanguageService>);
        }
        #endregion

        #region Methods

        /// <summary>
        /// The order matters: both views are configured before DoViewChanged runs, so the change
        /// logic sees the new grid data and the new tree columns.
        /// </summary>
        public void BuildForm()
        {
            ConfigureLeftView();
            ConfigureRightView();
            
            DoViewChanged();
        }

        /// <summary>
        /// Reloading rebuilds the whole form, which fetches the format list again and recreates
        /// both column sets.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        protected override void SetLeftViewEvents(IBaseGridUC leftView)
        {
            leftView.OnGetDefaultSorting += TagCodeFormats_OnGetDefaultSorting;
            leftView.OnBeforeAddNewRow += TagCodeFormat_OnBeforeAddNewRow;
            leftView.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }

        /// <summary>
        /// Intentionally empty, because the right tree's handlers are attached in SetEvents when
        /// the tree is created.
        /// </summary>
        protected override void SetRightViewEvents(IBaseGridUC rightView)
        {
        }

        private void ConfigureLeftView()
        {
            var splitViewDto = new SplitViewConfigureDto
            {
                Data = BusinessServices.GetTagCodeFormats(),
                DisplayFields = GetDisplayFieldsTagCodeFormats()
            };

            ConfigureLeftView(splitViewDto);
        }

        /// <summary>
        /// No Data is passed here, so the tree starts empty. Its content arrives later through
        /// ReloadTagCodeFormatTreeViewCollection.
        /// </summary>
        private void ConfigureRightView()
        {
            var splitViewDto = new SplitViewConfigureDto
            {
                DisplayFields = GetDisplayFieldsTagCodeItems(),
            };

            ConfigureRightView(splitViewDto);
        }

        /// <summary>
        /// Columns for the format grid. Name is sorted ascending, and Description is shown as a
        /// memo and included in the search filter.
        /// </summary>
        private List<GridField> GetDisplayFieldsTagCodeFormats()
        {
            return new List<GridField>
            {
                new GridField(typeof(string), "Name", 
                    Methods.GetLanguageText("Gridheader_Name"), false, ColumnSortOrder.Ascending),
                new GridField(typeof(string), "Description", 
                    Methods.GetLanguageText("Gridheader_Description"), false, sortingType: ColumnSortOrder.None, displayFieldType: GridFieldDisplayFieldType.Memo, showInSearchFilter: true),
                new GridField(typeof(string), "FormatTypeAsString", 
                    Methods.GetLanguageText("Gridheader_Type"), true),
                new GridField(typeof(bool), "Enabled", 
                    Methods.GetLanguageText("Gridheader_Enable"), false),
            };
        }

        /// <summary>
        /// Restores ascending sort by Name whenever the grid asks for its default sorting.
        /// </summary>
        private void TagCodeFormats_OnGetDefaultSorting(object sender, SortingEventArgs e)
        {
            e.ColumnSortings = new Dictionary<string, ColumnSortOrder>
            {
                { "Name", ColumnSortOrder.Ascending }
            };
        }

        /// <summary>
        /// A non-format entity becomes null here, and the tree is still reloaded with that null.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            fActiveTagCodeFormat = entity as TagCodeFormat;
            
            ReloadTagCodeFormatTreeViewCollection(fActiveTagCodeFormat);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            if (source is TagCodeFormat tagCodeFormat)
            {
                tagCodeFormat.Copy(destination as TagCodeFormat);
            }
        }

        /// <summary>
        /// Asks for the type of the format about to be added. OK stores the type for DoAddBase, and
        /// any other dialog result cancels the add.
        /// </summary>
        private void TagCodeFormat_OnBeforeAddNewRow(object sender, CancelEventArgs e)
        {
            fAddTagCodeFormatType = null;
            
            using (var selectionListForm = new SelectionListForm())
            {
                var dictionary = new Dictionary<TagCodeFormatType, string>
                {
                    {TagCodeFormatType.Dynamic, Methods.GetLanguageText("Caption_TagCodeFormatType_Dynamic")},
                    {TagCodeFormatType.FixedByLevel, Methods.GetLanguageText("Caption_TagCodeFormatType_FixedByLevel")}
                };
                
                // The list shows each dictionary entry's Value as its caption and returns its Key,
                // with Dynamic preselected.
                selectionListForm.InitializeLookUp(dictionary, "Value", "Key", TagCodeFormatType.Dynamic);
                selectionListForm.Caption = Methods.GetLanguageText("SelectTagCodeFormatType_Caption");
                selectionListForm.ContentText = Methods.GetLanguageText("SelectTagCodeFormatType_Text");
                selectionListForm.SelectionListCaption = Methods.GetLanguageText("SelectTagCodeFormatType_TypeCaption");
                if (selectionListForm.ShowDialog() == DialogResult.OK)
                {
                    // SelectedItem is the Key of the chosen entry, so it casts straight back to
                    // the enum.
                    fAddTagCodeFormatType = (TagCodeFormatType) selectionListForm.SelectedItem;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Initialises the new format only when a type is pending. The pending type is cleared
        /// afterwards, so the next add must go through the dialog again.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            if (fentavexObject is TagCodeFormat tagCodeFormat && fAddTagCodeFormatType.HasValue)
            {
                tagCodeFormat.CreateNew(fAddTagCodeFormatType.Value);

                fAddTagCodeFormatType = null;
            }
        }

        /// <summary>
        /// Builds the tree columns: sequence number, code, and one DescriptionPrefix column per
        /// language. For example, two languages named A and B add the fields DescriptionPrefix_A
        /// and DescriptionPrefix_B, each captioned with its language name.
        /// </summary>
        private List<GridField> GetDisplayFieldsTagCodeItems()
        {
            var result = new List<GridField>
            {
                new GridField(typeof(int), "SequenceNumber",
                    Methods.GetLanguageText("Gridheader_SequenceNumber"), true, ColumnSortOrder.Ascending, false),
                new GridField(typeof(string), "Code",
                    Methods.GetLanguageText("Gridheader_TagCode"), false),
            };

            result.AddRange(fLanguageService.Value.GetLanguages().Select(lang => new GridField(typeof(string), $"DescriptionPrefix_{lang.Name}", lang.Name, false)));
            
            return result;
        }

        /// <summary>
        /// Builds the tree with copy and import/export enabled and row/sub-row creation. The tree
        /// is stored in the field before any handler is wired, because the handlers read it.
        /// </summary>
        protected override IBaseUC CreateRightViewUC(GuiView view)
        {
            var settings = new NewLevelTreeSettings
            {
                AllowCopy = true,
                ShowSelectOptions = false,
                ImportExportButtonOption = NewLevelTreeSettings.ImportExportButton.ImportExport,
                NewLevelType = NewLevelTreeSettings.CreateNewLevelType.RowSubRow,
            };

            fTagCodeFormatTreeUC = new NewLevelTreeUC(settings)
            {
                DragDropMode = DragDropMode.Internal,
                AllowSelectDeselect = false,
                AllowMultiSelect = true,
            };
            // Base delegates are attached first, then this controller's own tree handlers.
            SetBaseDelegates(fTagCodeFormatTreeUC);
            SetEvents();

            return fTagCodeFormatTreeUC;
        }

        private void SetEvents()
        {
            fTagCodeFormatTreeUC.OnCreateNewLevel += TagCodeFormatTree_OnCreateNewLevel;
            fTagCodeFormatTreeUC.OnCopyLevel += TagCodeFormatTree_OnCopyLevel;
            fTagCodeFormatTreeUC.UnlinkTreeObjects += TagCodeFormatTree_UnlinkTreeObjects;
            fTagCodeFormatTreeUC.CheckUnlinkPermitted += TagCodeFormatTreeUC_CheckUnlinkPermitted;
            fTagCodeFormatTreeUC.OnValidTreeListNode += TagCodeFormatTree_OnValidTreeListNode;
            fTagCodeFormatTreeUC.AfterLoadUserControl += TagCodeFormatTreeUC_AfterLoadUserControl;
            fTagCodeFormatTreeUC.OnGetDefaultSorting += TagCodeFormatTreeUC_OnGetDefaultSorting;
            fTagCodeFormatTreeUC.OnAcceptSources += OnAcceptSources;
            fTagCodeFormatTreeUC.OnLinkSources += OnLinkSources;
            fTagCodeFormatTreeUC.OnImportOld += TagCodeFormatTreeUCOnImport;
            fTagCodeFormatTreeUC.OnGetUnboundImage += TagCodeFormatTreeUC_OnGetUnboundImage;
            fTagCodeFormatTreeUC.BeforeShowingTreeEditor += TagCodeFormatTreeUC_BeforeShowingTreeEditor;
            fTagCodeFormatTreeUC.DbTreeList.FocusedNodeChanged += TagCodeFormatTreeUC_FocusedNodeChanged;
            fTagCodeFormatTreeUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
            // Adds the find-references entry to the tree's popup menu, alongside the
            // OnFindReferences hook above.
            fTagCodeFormatTreeUC.AddCustomButtonToPopupMenu(fTagCodeFormatTreeUC.barButtonItemFindReferences, true);
        }

        /// <summary>
        /// Fixed items cannot be deleted or copied. Moving focus to a node that is not an item
        /// leaves both buttons in their previous state.
        /// </summary>
        private void TagCodeFormatTreeUC_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (fTagCodeFormatTreeUC.DbTreeList.GetDataRecordByNode(e.Node) is TagCodeFormatItem tagCodeFormatItem)
            {
                fTagCodeFormatTreeUC.SetDeleteEnabled(!tagCodeFormatItem.IsFixed);
                fTagCodeFormatTreeUC.SetCopyEnabled(!tagCodeFormatItem.IsFixed);
            }
        }

        /// <summary>
        /// Only fixed items get the folder image; other nodes keep the tree's default.
        /// </summary>
        private void TagCodeFormatTreeUC_OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (e.NodeData is TagCodeFormatItem tagCodeFormatItem)
            {
                if (tagCodeFormatItem.IsFixed)
                {
                    e.ImageKey = "VisitorFolder";
                }
            }
        }

        private void TagCodeFormatTreeUC_OnGetDefaultSorting(object sender, SortingEventArgs e)
        {
            e.ColumnSortings = new Dictionary<string, ColumnSortOrder>
            {
                { "SequenceNumber", ColumnSortOrder.Ascending }
            };
        }

        /// <summary>
        /// Removes every tree column whose field name is not among the item display fields. The
        /// columns are copied with ToList first, because the loop removes from the same collection
        /// it walks. The display fields are built again here, so the language list is read again.
        /// </summary>
        private void TagCodeFormatTreeUC_AfterLoadUserControl(object sender, EventArgs e)
        {
            var displayFieldsTagCodeItems = GetDisplayFieldsTagCodeItems();
            foreach (var column in fTagCodeFormatTreeUC.DbTreeList.Columns.ToList())
            {
                if (!displayFieldsTagCodeItems.Any(x => x.Name.Equals(column.FieldName)))
                {
                    fTagCodeFormatTreeUC.DbTreeList.Columns.Remove(column);
                }
            }
        }

        /// <summary>
        /// Locks the left grid and hooks Escape while the new row is edited. Both are undone in
        /// OnValidTreeListNode or TagCodeFormatTree_KeyUp.
        /// </summary>
        private void TagCodeFormatTree_OnCreateNewLevel(object sender, CreateNewLevelEventArgs e)
        {
            LeftView.Enabled = false;
            fTagCodeFormatTreeUC.DbTreeList.KeyUp += TagCodeFormatTree_KeyUp;

            var tagCodeFormat = LeftView.GetFocusedRecord<TagCodeFormat>();
            // A new row follows its target, so a target with sequence number 3 gives 4. Without an
            // item target the number is 0.
            var sequenceNumber = e.Target is TagCodeFormatItem targetTfi ? targetTfi.SequenceNumber + 1 : 0;
            if (tagCodeFormat == null)
            {
                return;
            }

            CreateTagCodeFormatItem(e, tagCodeFormat, sequenceNumber);

            // The new row opens in edit mode, and the reload makes it appear in the tree.
            e.SetInEditMode = true;
            
            ReloadTagCodeFormatTreeViewCollection(tagCodeFormat);
        }

        /// <summary>
        /// FixedByLevel formats ignore the insert position. Dynamic formats handle only Below and
        /// AsChild, and any other position leaves NewLevel unset.
        /// </summary>
        private void CreateTagCodeFormatItem(CreateNewLevelEventArgs e, TagCodeFormat tagCodeFormat, int sequenceNumber)
        {
            if (fActiveTagCodeFormat.TagCodeFormatType == TagCodeFormatType.FixedByLevel)
            {
                SetNewLevelForFixedByLevelType(e, sequenceNumber);
                return;
            }
            
            switch (e.InsertPosition)
            {
                case InsertPosition.Below:
                    SetNewLevelForInsertPositionBelow(e, sequenceNumber, tagCodeFormat);
                    break;

                case InsertPosition.AsChild:
                    SetNewLevelForInsertPositionAsChild(e, sequenceNumber, tagCodeFormat);
                    break;
            }
        }

        /// <summary>
        /// A fixed target gets the new item as its first child at 0. A non-fixed target gets a
        /// sibling under its own parent. Without an item target nothing is created.
        /// </summary>
        private void SetNewLevelForFixedByLevelType(CreateNewLevelEventArgs e, int sequenceNumber)
        {
            if (e.Target is TagCodeFormatItem tagCodeFormatItem)
            {
                e.NewLevel = tagCodeFormatItem.IsFixed ? 
                    BusinessServices.CreateNewTagCodeFormatItem(tagCodeFormatItem, 0) : 
                    BusinessServices.CreateNewTagCodeFormatItem(tagCodeFormatItem.Parent, sequenceNumber);
            }
        }

        /// <summary>
        /// An item with no TagCodeFormat of its own is nested, so the new sibling goes under its
        /// Parent. Otherwise, or with no target, the item is created directly on the format.
        /// </summary>
        private void SetNewLevelForInsertPositionBelow(CreateNewLevelEventArgs e, int sequenceNumber, TagCodeFormat tagCodeFormat)
        {
            if (e.Target != null)
            {
                if ((e.Target as TagCodeFormatItem)?.TagCodeFormat == null)
                {
                    e.NewLevel = BusinessServices.CreateNewTagCodeFormatItem((e.Target as TagCodeFormatItem)?.Parent, sequenceNumber);
                    return;
                }
            }

            e.NewLevel = BusinessServices.CreateNewTagCodeFormatItem(tagCodeFormat, sequenceNumber);
        }

        /// <summary>
        /// Dropping onto an item makes the new entry its first child at 0. Otherwise it becomes a
        /// top-level entry of the format.
        /// </summary>
        private void SetNewLevelForInsertPositionAsChild(CreateNewLevelEventArgs e, int sequenceNumber, TagCodeFormat tagCodeFormat)
        {
            var parent = e.Target as TagCodeFormatItem;

            if (parent != null)
            {
                e.NewLevel = BusinessServices.CreateNewTagCodeFormatItem(parent, 0);
            }
            else
            {
                e.NewLevel = BusinessServices.CreateNewTagCodeFormatItem(tagCodeFormat, sequenceNumber);
            }
        }

        /// <summary>
        /// Convenience overload that reloads from the active format rather than from the focused
        /// grid row.
        /// </summary>
        private void ReloadTagCodeFormatTreeViewCollection()
        {
            ReloadTagCodeFormatTreeViewCollection(fActiveTagCodeFormat);
        }

        /// <summary>
        /// Rebuilds the tree and keeps the user's saved tree state. Then it adapts the UI to the
        /// format type: Dynamic has no images and allows both rows and sub-rows, while FixedByLevel
        /// shows folder images and allows rows only. A null format skips the type switch but still
        /// refreshes the selection.
        /// </summary>
        private void ReloadTagCodeFormatTreeViewCollection(TagCodeFormat tagCodeFormat)
        {
            var collection = TreeViewFactory.GetTreeViewCollection(TreeViewTypes.TagCodeFormat, tagCodeFormat);
            fTagCodeFormatTreeUC.Reload(collection, TreeListSaveStateType.FromUser);

            if (tagCodeFormat != null)
            {
                switch (tagCodeFormat.TagCodeFormatType)
                {
                    case TagCodeFormatType.Dynamic:
                        fTagCodeFormatTreeUC.SetImages(null);
                        fTagCodeFormatTreeUC.ChangeNewButtonType(NewLevelTreeSettings.CreateNewLevelType.RowSubRow);
                        break;
                    
                    case TagCodeFormatType.FixedByLevel:
                        fTagCodeFormatTreeUC.SetImages(ImageService.GetImageList("VisitorFolder"));
                        fTagCodeFormatTreeUC.ChangeNewButtonType(NewLevelTreeSettings.CreateNewLevelType.Row);
                        break;
                }
            }
            
            fTagCodeFormatTreeUC.RefreshSelection();
        }

        /// <summary>
        /// Uses the same lock and Escape hook as creating a level, including when the target is not
        /// an item.
        /// </summary>
        private void TagCodeFormatTree_OnCopyLevel(object sender, CreateLevelEventArgs e)
        {
            LeftView.Enabled = false;
            fTagCodeFormatTreeUC.DbTreeList.KeyUp += TagCodeFormatTree_KeyUp;

            if (!(e.Target is TagCodeFormatItem tagCodeFormatItem))
            {
                return;
            }

            e.NewLevel = tagCodeFormatItem.Copy() as TagCodeFormatItem;
            e.SetInEditMode = true;
            
            // The copy joins the source's container: the format's top-level list for a top-level
            // item, otherwise the parent's Children. If there is no parent, the copy is attached
            // nowhere.
            if (tagCodeFormatItem.TagCodeFormat != null)
            {
                tagCodeFormatItem.TagCodeFormat.TagCodeFormatItems.Add(e.NewLevel as TagCodeFormatItem);
            }
            else
            {
                tagCodeFormatItem.Parent?.Children.Add(e.NewLevel as TagCodeFormatItem);
            }
        }

        /// <summary>
        /// An empty source list, or one whose first entry is null, is rejected. With no target or
        /// an AsChild drop, the target itself must be the owner; otherwise the target's owner is
        /// used. A missing owner falls back to the active format.
        /// </summary>
        private bool OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (sources.FirstOrDefault() == null)
            {
                return false;
            }

            var owner = target == null || dragInsertPosition == DragInsertPosition.AsChild ?
                target as ILinkedOwner :
                target.GetOwner();
            
            return owner == null ?
                BusinessServices.Linker.Accepts(fActiveTagCodeFormat, sources) :
                BusinessServices.Linker.Accepts(owner, sources);
        }
        
        /// <summary>
        /// Resolves the owner the same way as OnAcceptSources, but also computes the insert index.
        /// For example, a target with sequence number 2 gives 3 for an After drop and 2 otherwise.
        /// No target or an AsChild drop inserts at 0.
        /// </summary>
        private IList<ILinked> OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            var tagCodeFormatItem = target as TagCodeFormatItem;
            var insertAt = 0;
            
            ILinkedOwner owner;
            if (tagCodeFormatItem == null || dragInsertPosition == DragInsertPosition.AsChild)
            {
                owner = target as ILinkedOwner;
            }
            else
            {
                owner = tagCodeFormatItem.GetOwner();
                insertAt = tagCodeFormatItem.SequenceNumber + (dragInsertPosition == DragInsertPosition.After ? 1 : 0);
            }
            
            if (owner == null)
            {
                owner = fActiveTagCodeFormat;
            }

            // Everything is saved right after linking, so a drop is persisted immediately.
            var sourcesLinked = BusinessServices.Linker.Link(owner, sources, insertAt);
            DoSaveAll();

            return sourcesLinked;
        }

        /// <summary>
        /// Fixed items are dropped from the request without a message. Each remaining item is then
        /// validated, and the first non-empty message cancels the unlink and is shown through
        /// e.Message.
        /// </summary>
        private void TagCodeFormatTreeUC_CheckUnlinkPermitted(object sender, CheckUnlinkPermittedEventArgs e)
        {
            var notFixedItems = GetNotFixedTagCodeFormatItems(e.Items);
            e.Items.RemoveAll(x => !notFixedItems.Contains(x));

            foreach (var tagCodeFormatItem in notFixedItems)
            {
                e.Message = tagCodeFormatItem.ValidateRemove();
                if (StringUtils.IsNotEmpty(e.Message))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Batches tree updates while each item removes itself and the result is saved. The finally
        /// block ends both update scopes even if a cast, removal or save throws.
        /// </summary>
        private void TagCodeFormatTree_UnlinkTreeObjects(List<IType> treeObjects)
        {
            try
            {
                fTagCodeFormatTreeUC.BeginUpdate();
                fTagCodeFormatTreeUC.DbTreeList.BeginUpdate();

                foreach (var item in treeObjects.Cast<TagCodeFormatItem>())
                {
                    item.Remove();
                }
                DoSaveAll();
            }
            finally
            {
                fTagCodeFormatTreeUC.EndUpdate();
                fTagCodeFormatTreeUC.DbTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// ToList takes a snapshot before the caller's RemoveAll changes e.Items, so the Contains
        /// checks do not run against the list being modified.
        /// </summary>
        private IEnumerable<TagCodeFormatItem> GetNotFixedTagCodeFormatItems(IEnumerable<IType> treeObjects)
        {
            return treeObjects.OfType<TagCodeFormatItem>().Where(x => !x.IsFixed).ToList();
        }

        /// <summary>
        /// Fixed items cannot be edited inline.
        /// </summary>
        private void TagCodeFormatTreeUC_BeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            if (e.NodeData is TagCodeFormatItem tagCodeFormatItem)
            {
                if (tagCodeFormatItem.IsFixed)
                {
                    e.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// dto.Data is null for the configuration from ConfigureRightView, so only columns and
        /// images are set here.
        /// </summary>
        protected override void ConfigureRightView(IBaseUC rightView, SplitViewConfigureDto dto)
        {
            (rightView as NewLevelTreeUC)?.Configure(dto.Data as TreeViewCollection, dto.DisplayFields, ImageService.GetImageList("VisitorFolder"));
        }

        /// <summary>
        /// Ends the edit lock from OnCreateNewLevel or OnCopyLevel once the row validates. The
        /// sender check ignores other trees.
        /// </summary>
        private void TagCodeFormatTree_OnValidTreeListNode(object sender, OnValidTreeListNodeEventArgs e)
        {
            if (sender == fTagCodeFormatTreeUC)
            {
                EnableBothViews();
                fTagCodeFormatTreeUC.DbTreeList.KeyUp -= TagCodeFormatTree_KeyUp;
            }
        }

        /// <summary>
        /// Escape also ends the edit lock. The hook is removed so later key presses do nothing.
        /// </summary>
        private void TagCodeFormatTree_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && sender == fTagCodeFormatTreeUC.DbTreeList)
            {
                EnableBothViews();
                fTagCodeFormatTreeUC.DbTreeList.KeyUp -= TagCodeFormatTree_KeyUp;
            }
        }

        /// <summary>
        /// Unbound loading is suspended while the import/export form runs. The finally block
        /// resumes it and reloads from the active format even when no format is focused or the form
        /// throws.
        /// </summary>
        private void TagCodeFormatTreeUCOnImport(object sender, EventArgs e)
        {
            try
            {
                fTagCodeFormatTreeUC.DbTreeList.BeginUnboundLoad();

                var tagCodeFormat = LeftView.GetFocusedRecord<TagCodeFormat>();
                if (tagCodeFormat != null)
                {
                    var controller = new ImportExportTagCodeFormatController(tagCodeFormat,
                        fLanguageService.Value.GetLanguages());
                    controller.ShowImportExportForm();
                }
            }
            finally
            {
                fTagCodeFormatTreeUC.DbTreeList.EndUnboundLoad();
                ReloadTagCodeFormatTreeViewCollection();
            }
        }

        #endregion
    }
}
