/*
 * Grid control for Language records whose three buttons and three popup menu entries feed the same
 * three private actions: add, delete and select. Add and delete pass straight to the inherited
 * AddObject and DeleteObjects. Select raises OnSelectLanguage with the grid view and the selected
 * Language records. The constructor must build the designer controls before it assigns the popup
 * menu and sizes the button strip.
 */
using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class LanguageUC : BaseGridUC
    {
        #region Constructor

        public LanguageUC(GuiView viewMode) : base(viewMode)
        {
            this.InitializeComponent();

            // Hands the designer-built popup menu to the base class. The menu holds Add, Delete
            // and Select entries, and Add and Select each start a new group.
            this.ManualPopUpMenu = this.popupMenuLanguage;

            this.InitButtonLayout();
        }

        #endregion

        #region Events

        internal event Select<Language> OnSelectLanguage;

        #endregion

        #region Methods

        private void InitButtonLayout()
        {
            // Shrinks the button strip to the smallest size its root group allows, so the three
            // buttons sit side by side with no spare space.
            this.layoutControlButtons.Size = this.layoutControlButtons.Root.MinSize;
            this.layoutControlButtons.AllowCustomization = false;
        }

        private void SelectActiveLanguage()
        {
            // If nothing subscribes to OnSelectLanguage, the selection is dropped silently.
            OnSelectLanguage?.Invoke(this.GridView, this.GetSelectedRecords<Language>());
        }

        private void Delete()
        {
            this.DeleteObjects();
        }

        private void Add()
        {
            this.AddObject();
        }

        /// <summary>
        /// The button handlers and menu handlers below only forward to the shared actions, so both
        /// paths behave the same.
        /// </summary>
        private void simpleButtonSelect_Click(object sender, EventArgs e)
        {
            this.SelectActiveLanguage();
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            this.Add();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            this.Delete();
        }

        private void barButtonItemAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Add();
        }        

        private void barButtonItemDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Delete();
        }

        private void barButtonItemSelect_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SelectActiveLanguage();
        }

        #endregion
    }
}
