/*
 * Shows a record's Description text in a memo editor on the first of four tabs, with the other
 * three tabs hidden. SetMemoData binds the memo to a data object and hooks focus loss so that
 * leaving the editor raises OnSaveChanges. DoSaveModifications overrides the base class: it writes
 * the memo value into the record and raises the same event. A read-only flag set at construction
 * blocks editing, modification reporting and save notifications.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;

using static Fentavex.TypicalManager.Client.UserControls.Base.BaseUC;
using Localizer = Fentavex.TypicalManager.Client.Properties.Resources;

#pragma warning disable IDE1006 // Naming Styles

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class InformationDetailViewUC : EditableBaseUC
    {
        #region Constructors

        public InformationDetailViewUC(bool readOnly = false)
            : base()
        {
            InitializeComponent();

            Caption = Localizer.GetString("Caption_DescriptionDetail");
            this.fReadOnly = readOnly;

        }

        #endregion

        #region Event declarations

        internal event SaveChanges OnSaveChanges;

        #endregion

        #region Public methods
        public void SetMemoData(object data)
        {
            // Clearing first removes any earlier binding, so repeated calls never add a second
            // EditValue binding to the memo.
            ClearMemo();

            if (data == null)
            {
                // With no record the memo stays empty and locked, whatever fReadOnly says.
                this.memo.Properties.ReadOnly = true;
                return;
            }

            this.memo.Properties.ReadOnly = fReadOnly;   
            // The memo edits the record's Description (the column that Gridheader_Description only captions).
            this.memo.DataBindings.Add("EditValue", data, "Description");
            this.memo.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // Removing before adding keeps exactly one LostFocus handler across repeated calls, so
            // each focus loss raises OnSaveChanges once.
            this.memo.LostFocus -= this.DoOnLostFocus;
            this.memo.LostFocus += this.DoOnLostFocus;
        }

        private void DoOnLostFocus(object sender, EventArgs e)
        {
            Save();
        }

        protected override bool GetIsModified()
        {
            // A read-only view never reports changes, so the base class finds nothing to save.
            return !fReadOnly && memo.IsModified;
        }

        public void ClearMemo()
        {
            this.memo.DataBindings.Clear();
            this.memo.Text = string.Empty;
        }

        private void UpdateRecord()
        {
            // Binding 0 is the Description binding; WriteValue copies the memo text into the
            // record, and with no bound record nothing is written.
            if (this.memo.DataBindings.Count > 0) 
            {
                this.memo.DataBindings[0].WriteValue();
            }
        }

        private void Save()
        {
            // Nothing is raised when read-only or when no listener is attached.
            if (OnSaveChanges != null && !fReadOnly)
            {
                OnSaveChanges();
            }
        }

        protected override bool DoSaveModifications()
        {
            // Unmodified returns false and raises nothing; otherwise the record is updated before
            // Save so listeners see the new text.
            if (!IsModified) 
            {
                return false;
            }

            UpdateRecord();
            Save();
            return true;
        }

        #endregion

        #region Controls Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraTabControlInformation = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageMemo = new DevExpress.XtraTab.XtraTabPage();
            this.memo = new DevExpress.XtraEditors.MemoEdit();
            this.xtraTabPageDocuments = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageFilter = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageConfiguration = new DevExpress.XtraTab.XtraTabPage();
            this.memoControlBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlInformation)).BeginInit();
            this.xtraTabControlInformation.SuspendLayout();
            this.xtraTabPageMemo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoControlBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControlInformation
            // 
            this.xtraTabControlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlInformation.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.xtraTabControlInformation.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControlInformation.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabControlInformation.Name = "xtraTabControlInformation";
            this.xtraTabControlInformation.SelectedTabPage = this.xtraTabPageMemo;
            this.xtraTabControlInformation.Size = new System.Drawing.Size(1344, 522);
            this.xtraTabControlInformation.TabIndex = 0;
            this.xtraTabControlInformation.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageMemo,
            this.xtraTabPageDocuments,
            this.xtraTabPageFilter,
            this.xtraTabPageConfiguration});
            // 
            // xtraTabPageMemo
            // 
            this.xtraTabPageMemo.Controls.Add(this.memo);
            this.xtraTabPageMemo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabPageMemo.Name = "xtraTabPageMemo";
            this.xtraTabPageMemo.Size = new System.Drawing.Size(1338, 491);
            this.xtraTabPageMemo.Text = "Memo";
            // 
            // memo
            // 
            this.memo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memo.Location = new System.Drawing.Point(0, 0);
            this.memo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.memo.Name = "memo";
            this.memo.Size = new System.Drawing.Size(1338, 491);
            this.memo.TabIndex = 0;
            // 
            // xtraTabPageDocuments
            // 
            this.xtraTabPageDocuments.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabPageDocuments.Name = "xtraTabPageDocuments";
            this.xtraTabPageDocuments.PageVisible = false;
            this.xtraTabPageDocuments.Size = new System.Drawing.Size(1338, 491);
            this.xtraTabPageDocuments.Text = "Documents";
            // 
            // xtraTabPageFilter
            // 
            this.xtraTabPageFilter.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabPageFilter.Name = "xtraTabPageFilter";
            this.xtraTabPageFilter.PageVisible = false;
            this.xtraTabPageFilter.Size = new System.Drawing.Size(1338, 491);
            this.xtraTabPageFilter.Text = "Filter";
            // 
            // xtraTabPageConfiguration
            // 
            this.xtraTabPageConfiguration.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabPageConfiguration.Name = "xtraTabPageConfiguration";
            this.xtraTabPageConfiguration.PageVisible = false;
            this.xtraTabPageConfiguration.Size = new System.Drawing.Size(1338, 491);
            this.xtraTabPageConfiguration.Text = "Configuration";
            // 
            // InformationDetailViewUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.xtraTabControlInformation);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "InformationDetailViewUC";
            this.Size = new System.Drawing.Size(1344, 522);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlInformation)).EndInit();
            this.xtraTabControlInformation.ResumeLayout(false);
            this.xtraTabPageMemo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoControlBindingSource)).EndInit();
            this.ResumeLayout(false);

        }


        private DevExpress.XtraTab.XtraTabControl xtraTabControlInformation;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMemo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDocuments;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageFilter;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageConfiguration;
        private DevExpress.XtraEditors.MemoEdit memo;

        private System.Windows.Forms.BindingSource memoControlBindingSource;
        /// <summary>
        /// Fixed at construction; checked in SetMemoData, GetIsModified and Save.
        /// </summary>
        private readonly bool fReadOnly;
        private IContainer components;
        #endregion
    }
}
