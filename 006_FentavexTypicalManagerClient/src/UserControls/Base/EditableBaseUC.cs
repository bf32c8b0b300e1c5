/*
 * Base class for editable user controls that reports whether there are unsaved changes, checks
 * data and saves, both through its public members and through IEditableBaseUC, whose explicit
 * members call the same code. Derived classes supply DoSaveModifications and GetIsModified.
 * DoSaveAll shows a wait dialog and raises SaveAllRecords so subscribers can save. It then closes
 * the dialog and raises AllRecordsSaved even when there is no subscriber or a handler throws.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.UserControls.Base
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public abstract class EditableBaseUC : BaseUC, IEditableBaseUC
    {
        private IDialogProgressController fDialogProgress;
        #region Constructors

        protected EditableBaseUC()
        { }

        protected EditableBaseUC(Position position)
            : base(position)
        { }

        #endregion Constructors

        #region Events

        public event EventHandler SaveAllRecords;
        public event EventHandler AllRecordsSaved;

        public IDialogProgressController DialogProgress
        {
            // The first access caches DialogProgressController.Instance in the field, so later
            // calls reuse that same controller.
            get { return fDialogProgress ?? (fDialogProgress = DialogProgressController.Instance); }
        }

        #endregion

        #region Interface Implementation

        bool IEditableBaseUC.SaveModifications()
        {
            return DoSaveModifications();
        }

        bool IEditableBaseUC.ValidData()
        {
            return ValidData();
        }

        bool IEditableBaseUC.IsModified
        {
            get { return IsModified; }
        }

        [Browsable(false)]
        public bool SaveModifications()
        {
            return DoSaveModifications();
        }

        /// <summary>
        /// By default any data is accepted; derived classes override this to reject invalid input.
        /// </summary>
        public virtual bool ValidData()
        {
            return true;
        }

        public virtual void RemoveDelegates()
        {
            // Only SaveAllRecords subscribers are dropped; handlers on AllRecordsSaved stay
            // attached.
            if (SaveAllRecords != null)
                SaveAllRecords = null;
        }

        [Browsable(false)]
        public bool IsModified
        {
            // When ForceIsModified is true the || short-circuits, so GetIsModified is not called
            // at all.
            get { return ForceIsModified || GetIsModified(); }
        }

        #endregion Interface Implementation

        #region Definition Abstract Method

        protected abstract bool DoSaveModifications();        
        protected abstract bool GetIsModified();
        #endregion

        #region Do/Form/e.t.c

        /// <summary>
        /// Save to catalog current modified view-elements
        /// </summary>
        protected void DoSaveAll()
        {
            try
            {
                // This call is inside the try, so CloseForm still runs if showing the dialog
                // throws.
                DialogProgress.ShowForm(this.ParentForm, WaitAction.WaitCommit);

                // Copying the delegate to a local means a handler list cleared between the null
                // check and the call, such as by RemoveDelegates, cannot cause a null invocation.
                EventHandler thisEvent = SaveAllRecords;
                // Returning here still runs the finally block, so AllRecordsSaved fires even with
                // no SaveAllRecords subscribers.
                if (thisEvent == null)
                    return;

                thisEvent(this, EventArgs.Empty);
            }
            finally
            {
                DialogProgress.CloseForm();
                AllRecordsSaved?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion Do/Form/e.t.c

        string IBaseUC.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        object IBaseUC.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        bool IBaseUC.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }
    }
}
