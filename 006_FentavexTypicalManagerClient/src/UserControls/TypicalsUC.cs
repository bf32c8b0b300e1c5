/*
 * Shows the library's typicals in a tree grid with detail views, an import button above it and a
 * button editor in the file name column. Every user action on the inner grid is passed on through
 * an event of this control, so owners subscribe here rather than on the grid. Configure must run
 * before the file button appears, because the column exists only once the grid has been
 * configured.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The typicals of the library in a grid with their variables as details, an import button
    /// above it and a button in the file name column that asks for another file.
    /// </summary>
    public class TypicalsUC : BaseUC
    {
        private const string FILE_NAME_FIELD = "FileName";

        /// <summary>
        /// One repository item shared by the file name column. Its ButtonClick is wired once in the
        /// constructor, so calling Configure again reattaches the item without adding a second
        /// handler.
        /// </summary>
        private readonly RepositoryItemButtonEdit fFileNameEdit = new RepositoryItemButtonEdit();

        public TypicalsUC()
        {
            Typicals = new BaseTreeViewUC(GuiView.Maintenance, DragDropMode.Drag) { Dock = DockStyle.Fill };
            var importButton = new SimpleButton { Text = Resources.Caption_Import, Dock = DockStyle.Top };

            // Each forwarder reads its event when raised, so handlers attached after construction
            // are reached; with none attached the action is dropped.
            importButton.Click += (sender, e) => OnImportTypicals?.Invoke();
            fFileNameEdit.ButtonClick += (sender, e) => OnEditButtonClick?.Invoke(sender, e);
            Typicals.RowChanged += (view, typical) => OnTypicalChanged?.Invoke(view, typical);
            Typicals.OnFindReferences += (sender, e) => OnFindReferences?.Invoke(sender, e);
            Typicals.GridController.DoCustomUnboundColumnData += (sender, e) => OnCustomUnboundColumnData?.Invoke(sender, e);

            // The grid is added first and fills the remaining space, and the button added after it
            // docks to the top above the grid.
            Controls.Add(Typicals);
            Controls.Add(importButton);
        }

        public event Action OnImportTypicals;

        public event OnCustomUnboundColumnData OnCustomUnboundColumnData;

        public event OnChanged OnTypicalChanged;

        public event ButtonPressedEventHandler OnEditButtonClick;

        public event FindAllReferencesEventHandler OnFindReferences;

        public BaseTreeViewUC Typicals { get; }

        /// <summary>
        /// Shows the typicals with the given columns and details; the file name column gets the
        /// file button.
        /// </summary>
        public void Configure(object typicals, List<GridField> displayFields, List<DetailType> details)
        {
            Typicals.GridController.Configure(Typicals, typicals, displayFields, details);

            // The column is looked up by field name. When the display fields have no FileName
            // column the lookup gives null, and the column keeps its default editor.
            var fileNameColumn = Typicals.GridView.Columns[FILE_NAME_FIELD];
            if (fileNameColumn != null)
            {
                fileNameColumn.ColumnEdit = fFileNameEdit;
            }
        }

        /// <summary>
        /// Reads the inner grid's focused row as T.
        /// </summary>
        public T GetActiveTypical<T>() where T : class => Typicals.GetFocusedRecord<T>();

        /// <summary>
        /// Moves the focus in the inner grid to the row of the given typical.
        /// </summary>
        public void SetActiveTypical(IFentavexBase typical) => Typicals.SetActiveRow(typical);
    }
}
