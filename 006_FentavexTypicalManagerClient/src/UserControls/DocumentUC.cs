/*
 * Document grid control: New, Delete and Copy call the base grid's add, delete and copy
 * operations, while Design and Set filter are passed on to subscribers through internal events.
 * Each action can start from the popup menu or from the bottom button row, and both lead to the
 * same private method, so the two entry points behave alike. Design sends only the focused record;
 * Set filter sends every selected record.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class DocumentUC : Base.BaseGridUC
    {
        public DocumentUC()
            : base( GuiView.GuiDocuments )
        {
            InitializeComponent();
            // Uses the designer-built popup as the grid's context menu, so right-clicking shows
            // these document actions.
            ManualPopUpMenu = popupMenuDocument;
            // Allows several rows to be selected, so GetSelectedRecords can return more than one
            // document for Set filter.
            MultiSelectMode = true;
        }

        /// <summary>
        /// Subscribers get the grid view together with the focused document.
        /// </summary>
        internal delegate void DesignDocument( GridView gridView, object selectedDocument );
        internal delegate void SetFilterParametersDocument( IReadOnlyCollection<IFentavexBase> selectedDocuments );

        internal event DesignDocument OnDesignDocument;
        internal event SetFilterParametersDocument OnSetFilterParametersDocument;

        #region Click handlers

        private void barButtonItemNew_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            Add();
        }

        private void barButtonItemDelete_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            Delete();
        }

        private void barButtonItemCopy_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            Copy();
        }

        private void simpleButtonAdd_Click( object sender, EventArgs e )
        {
            Add();
        }

        private void simpleButtonCopy_Click( object sender, EventArgs e )
        {
            Copy();
        }

        private void simpleButtonDelete_Click( object sender, EventArgs e )
        {
            Delete();
        }

        #endregion

        #region Menu's/Button functions

        private void Add()
        {
            AddObject();
        }

        private void Delete()
        {
            DeleteObjects();
        }

        private void Copy()
        {
            CopyObject();
        }

        private void DesignSelectedDocument()
        {
            // Only the focused row counts here, even when several rows are selected.
            FentavexBase selectedDocument = GetFocusedRecord();
            // With no focused record the event is not raised.
            if( selectedDocument != null )
            {
                // Nothing happens if no handler is attached.
                OnDesignDocument?.Invoke( GridView, selectedDocument );
            }
        }

        private void barButtonItemDesignDocument_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            DesignSelectedDocument();
        }

        private void simpleButtonDesignDocument_Click( object sender, EventArgs e )
        {
            DesignSelectedDocument();
        }

        private void barButtonItemSetFilterParameters_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
        {
            SetFilterParameters();
        }

        private void simpleButtonSetFilter_Click( object sender, EventArgs e )
        {
            SetFilterParameters();
        }

        private void SetFilterParameters()
        {
            // No null or empty check here: whatever GetSelectedRecords returns is passed on
            // unchanged.
            OnSetFilterParametersDocument?.Invoke( GetSelectedRecords() );
        }
        #endregion
    }
}
