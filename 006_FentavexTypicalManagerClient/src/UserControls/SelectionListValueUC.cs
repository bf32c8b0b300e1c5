/*
 * Shows selection-list values in a grid built with the ReSorting drag-drop mode. The base class
 * gets each row's order through GetSequenceNumber, and Reload gives interface callers a way to
 * refresh the control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public class SelectionListValueUC : BaseGridUC, ISelectionListValueUC
    {
        public SelectionListValueUC()
            : base(Common.UI.GuiSupport.GuiView.SelectionListValueUC, Common.UI.GuiSupport.DragDropMode.ReSorting)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only rows of type SelectableAttributeLookupItemBaseValue carry a sequence number. Any
        /// other object, and also null, which fails the type pattern, raises a TechnicalException
        /// instead of giving a default.
        /// </summary>
        protected override int GetSequenceNumber(object selectedRowObject)
        {
            if (selectedRowObject is SelectableAttributeLookupItemBaseValue selectableAttributeLookupItemBaseValue)
            {
               return selectableAttributeLookupItemBaseValue.SequenceNumber;
            }
            throw new TechnicalException("Object is not of type SelectableAttributeLookupItemBaseValue");
        }

        /// <summary>
        /// Fulfils the interface's Reload by calling Refresh on this control.
        /// </summary>
        public void Reload()
        {
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Code

        private IContainer components;

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
