/*
 * Shows and edits one typical's electrical placement with DevExpress editors: X and Y offsets,
 * width, height, placement direction, an allow-position-changes flag and a stamp flag. A caller
 * drives it through the explicit ITypicalElectricalConfigurationUC members. It pushes values in
 * with the Set methods, reads raw editor values back as objects, and switches each editor's
 * Enabled state. Each editor's changed or changing event is re-raised through a matching public
 * event. Every editor starts disabled and the edit-position button starts hidden, so nothing is
 * editable until the caller enables it.
 */
using Castle.Core.Internal;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.TypicalConfigurationUC;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.UserControls.TypicalConfiguration
{
    public class TypicalElectricalConfigurationUC : EditableBaseUC, ITypicalElectricalConfigurationUC
    {
        /// <summary>
        /// The four offset and dimension editors use buffered firing with a 500 ms delay. Their
        /// events therefore arrive after typing pauses rather than on every keystroke.
        /// </summary>
        public event EventHandler OffSetXChanged;
        public event EventHandler OffSetYChanged;
        public event EventHandler WidthChanged;
        public event EventHandler HeightChanged;
        public event EventHandler DirectionChanged;
        public event EventHandler AllowPositionChangesChanged;
        public event EventHandler StampChanged;
        public event EventHandler ButtonEditClicked;

        /// <summary>
        /// These pass the DevExpress ChangingEventArgs through unchanged, so a subscriber that sets
        /// Cancel can veto the new direction or flag before the editor accepts it.
        /// </summary>
        public event ChangingEventHandler DirectionChanging;
        public event ChangingEventHandler AllowPositionChangesChanging;

        #region ITypicalElectricalConfiguationUC members

        /// <summary>
        /// The getters return raw EditValue objects, not parsed numbers. A text edit can hold a
        /// double set through SetOffSetX, text typed by the user, or null, so readers must convert
        /// and check.
        /// </summary>
        object ITypicalElectricalConfigurationUC.OffSetX => textEditOffSetX.EditValue;

        object ITypicalElectricalConfigurationUC.OffSetY => textEditOffSetY.EditValue;

        object ITypicalElectricalConfigurationUC.Width => textEditWidth.EditValue;

        object ITypicalElectricalConfigurationUC.Height => textEditHeight.EditValue;

        object ITypicalElectricalConfigurationUC.Direction => lookUpEditDirection.EditValue;

        object ITypicalElectricalConfigurationUC.AllowPositionChanges => checkEditAllowedPositionChanges.EditValue;

        object ITypicalElectricalConfigurationUC.IsStamp => checkEditStamp.EditValue;

        /// <summary>
        /// This replaces the "[TEMP]" placeholder text set by the designer.
        /// </summary>
        void ITypicalElectricalConfigurationUC.SetTypicalName(string typicalName)
        {
            labelTypicalName.Text = typicalName;
        }

        void ITypicalElectricalConfigurationUC.SetOffSetX(double x)
        {
            textEditOffSetX.EditValue = x;
        }

        void ITypicalElectricalConfigurationUC.SetOffSetY(double y)
        {
            textEditOffSetY.EditValue = y;
        }

        void ITypicalElectricalConfigurationUC.SetWidth(double width)
        {
            textEditWidth.EditValue = width;
        }

        void ITypicalElectricalConfigurationUC.SetHeight(double height)
        {
            textEditHeight.EditValue = height;
        }

        /// <summary>
        /// The lookup's data source is the array of Direction values, so an enum value passed here
        /// matches a row in the dropdown.
        /// </summary>
        void ITypicalElectricalConfigurationUC.SetPlacementDirection(Direction direction)
        {
            lookUpEditDirection.EditValue = direction;
        }

        void ITypicalElectricalConfigurationUC.SetAllowPositionChanges(bool arePositionChangesAllowed)
        {
            checkEditAllowedPositionChanges.EditValue = arePositionChangesAllowed;
        }

        void ITypicalElectricalConfigurationUC.SetStamp(bool isStamp)
        {
            checkEditStamp.EditValue = isStamp;
        }

        /// <summary>
        /// The paired Editable and Fixed methods only toggle Enabled. Values already in the editors
        /// are kept either way.
        /// </summary>
        void ITypicalElectricalConfigurationUC.SetOffSetsEditable()
        {
            textEditOffSetX.Enabled = true;
            textEditOffSetY.Enabled = true;
        }

        void ITypicalElectricalConfigurationUC.SetOffSetsFixed()
        {
            textEditOffSetX.Enabled = false;
            textEditOffSetY.Enabled = false;
        }

        void ITypicalElectricalConfigurationUC.SetDimensionsEditable()
        {
            textEditWidth.Enabled = true;
            textEditHeight.Enabled = true;
        }

        void ITypicalElectricalConfigurationUC.SetDimensionsFixed()
        {
            textEditWidth.Enabled = false;
            textEditHeight.Enabled = false;
        }

        void ITypicalElectricalConfigurationUC.SetDirectionEditable()
        {
            lookUpEditDirection.Enabled = true;
        }

        void ITypicalElectricalConfigurationUC.SetDirectionFixed()
        {
            lookUpEditDirection.Enabled = false;
        }

        void ITypicalElectricalConfigurationUC.SetAllowedPositionChangesEditable()
        {
            checkEditAllowedPositionChanges.Enabled = true;
        }

        void ITypicalElectricalConfigurationUC.SetAllowPositionChangesFixed()
        {
            checkEditAllowedPositionChanges.Enabled = false;
        }

        void ITypicalElectricalConfigurationUC.SetStampEditable()
        {
            checkEditStamp.Enabled = true;
        }

        void ITypicalElectricalConfigurationUC.SetStampFixed()
        {
            checkEditStamp.Enabled = false;
        }

        /// <summary>
        /// The button starts both hidden and disabled. Making it visible does not enable it, so
        /// SetEditPositionButtonEnabled is needed too, and no member here hides it again.
        /// </summary>
        void ITypicalElectricalConfigurationUC.SetEditPositionButtonVisible()
        {
            simpleButtonEditPosition.Visible = true;
        }

        void ITypicalElectricalConfigurationUC.SetEditPositionButtonEnabled()
        {
            simpleButtonEditPosition.Enabled = true;
        }

        void ITypicalElectricalConfigurationUC.SetEditPositionButtonDisabled()
        {
            simpleButtonEditPosition.Enabled = false;
        }

        #endregion ITypicalElectricalConfiguationUC members

        #region Constructors

        public TypicalElectricalConfigurationUC()
        {
            // Must run after InitializeComponent, because lookUpEditDirection is only created
            // there and would still be null before it.
            InitializeComponent();
            InitializePlacementDirection();
        }

        #endregion Constructors

        #region MixedOverrides

        /// <summary>
        /// Saves nothing and reports success as false. Together with GetIsModified returning false,
        /// the base class's save and modified logic sees this control as never holding pending
        /// changes.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            return false;
        }

        protected override bool GetIsModified()
        {
            return false;
        }

        #endregion MixedOverrides

        #region Initialization

        /// <summary>
        /// Enum.GetValues returns every Direction member. DropDownRows is set to that count so the
        /// list shows all options without scrolling; for example, four members give four rows.
        /// </summary>
        private void InitializePlacementDirection()
        {
            var values = Enum.GetValues(typeof(Direction));
            lookUpEditDirection.Properties.DataSource = values;
            lookUpEditDirection.Properties.DropDownRows = values.Length;
        }

        #endregion Initialization

        #region Events
        /// <summary>
        /// Each handler forwards the original sender, which is the DevExpress editor or button
        /// rather than this control, and replaces the event args with EventArgs.Empty.
        /// </summary>
        private void ButtonEditPositionClick(object sender, EventArgs e)
        {
            ButtonEditClicked?.Invoke(sender, EventArgs.Empty);
        }
        private void OffSetXValueChanged(object sender, EventArgs e)
        {
            OffSetXChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void OffSetYValueChanged(object sender, EventArgs e)
        {
            OffSetYChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void WidthValueChanged(object sender, EventArgs e)
        {
            WidthChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void HeightValueChanged(object sender, EventArgs e)
        {
            HeightChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void DirectionValueChanged(object sender, EventArgs e)
        {
            DirectionChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void AllowedPositionChangesValueChanged(object sender, EventArgs e)
        {
            AllowPositionChangesChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void StampValueChanged(object sender, EventArgs e)
        {
            StampChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// The same ChangingEventArgs instance is passed on, so a Cancel set by a subscriber
        /// reaches the lookup and stops the change.
        /// </summary>
        private void DirectionValueChanging(object sender, ChangingEventArgs e)
        {
            DirectionChanging?.Invoke(sender, e);
        }

        private void AllowPositionChangesValueChanging(object sender, ChangingEventArgs e)
        {
            AllowPositionChangesChanging?.Invoke(sender, e);
        }

        #endregion Events

        #region Disposable

        /// <summary>
        /// Base disposal runs last, after the designer container, and runs whether disposing is
        /// true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Disposable

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelOffSetX;
        private DevExpress.XtraEditors.LabelControl labelOffSetY;
        private DevExpress.XtraEditors.LabelControl labelWidth;
        private DevExpress.XtraEditors.LabelControl labelHeight;
        private DevExpress.XtraEditors.LabelControl labelDirection;
        private DevExpress.XtraEditors.LabelControl labelAllowePositionChanges;
        private DevExpress.XtraEditors.LabelControl labelStamp;
        private DevExpress.XtraEditors.LabelControl labelTypicalName;
        private DevExpress.XtraEditors.TextEdit textEditOffSetX;
        private DevExpress.XtraEditors.TextEdit textEditOffSetY;
        private DevExpress.XtraEditors.TextEdit textEditWidth;
        private DevExpress.XtraEditors.TextEdit textEditHeight;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDirection;
        private DevExpress.XtraEditors.CheckEdit checkEditAllowedPositionChanges;
        private DevExpress.XtraEditors.CheckEdit checkEditStamp;
        private DevExpress.XtraEditors.SimpleButton simpleButtonEditPosition;

        /// <summary>
        /// Editor properties sit between BeginInit and EndInit, and layout is suspended, so all
        /// settings apply as one batch. Only the direction lookup and the allow-position-changes
        /// check hook a Changing event. The stamp check raises only its Changed event.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelOffSetX = new DevExpress.XtraEditors.LabelControl();
            this.labelOffSetY = new DevExpress.XtraEditors.LabelControl();
            this.labelWidth = new DevExpress.XtraEditors.LabelControl();
            this.labelHeight = new DevExpress.XtraEditors.LabelControl();
            this.labelDirection = new DevExpress.XtraEditors.LabelControl();
            this.labelAllowePositionChanges = new DevExpress.XtraEditors.LabelControl();
            this.labelStamp = new DevExpress.XtraEditors.LabelControl();
            this.labelTypicalName = new DevExpress.XtraEditors.LabelControl();
            this.textEditOffSetX = new DevExpress.XtraEditors.TextEdit();
            this.textEditOffSetY = new DevExpress.XtraEditors.TextEdit();
            this.textEditWidth = new DevExpress.XtraEditors.TextEdit();
            this.textEditHeight = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditDirection = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditAllowedPositionChanges = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditStamp = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEditPosition = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOffSetX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOffSetY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowedPositionChanges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStamp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelOffSetX
            // 
            this.labelOffSetX.Location = new System.Drawing.Point(21, 39);
            this.labelOffSetX.Name = "labelOffSetX";
            this.labelOffSetX.Size = new System.Drawing.Size(47, 13);
            this.labelOffSetX.TabIndex = 0;
            this.labelOffSetX.Text = "X-position";
            // 
            // labelOffSetY
            // 
            this.labelOffSetY.Location = new System.Drawing.Point(21, 65);
            this.labelOffSetY.Name = "labelOffSetY";
            this.labelOffSetY.Size = new System.Drawing.Size(47, 13);
            this.labelOffSetY.TabIndex = 1;
            this.labelOffSetY.Text = "Y-position";
            // 
            // labelWidth
            // 
            this.labelWidth.Location = new System.Drawing.Point(21, 91);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(28, 13);
            this.labelWidth.TabIndex = 2;
            this.labelWidth.Text = "Width";
            // 
            // labelHeight
            // 
            this.labelHeight.Location = new System.Drawing.Point(21, 117);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(31, 13);
            this.labelHeight.TabIndex = 3;
            this.labelHeight.Text = "Height";
            // 
            // labelDirection
            // 
            this.labelDirection.Location = new System.Drawing.Point(21, 143);
            this.labelDirection.Name = "labelDirection";
            this.labelDirection.Size = new System.Drawing.Size(42, 13);
            this.labelDirection.TabIndex = 4;
            this.labelDirection.Text = "Direction";
            // 
            // labelAllowePositionChanges
            // 
            this.labelAllowePositionChanges.Location = new System.Drawing.Point(21, 173);
            this.labelAllowePositionChanges.Name = "labelAllowePositionChanges";
            this.labelAllowePositionChanges.Size = new System.Drawing.Size(108, 13);
            this.labelAllowePositionChanges.TabIndex = 5;
            this.labelAllowePositionChanges.Text = "Allow position changes";
            // 
            // labelStamp
            // 
            this.labelStamp.Location = new System.Drawing.Point(21, 199);
            this.labelStamp.Name = "labelStamp";
            this.labelStamp.Size = new System.Drawing.Size(30, 13);
            this.labelStamp.TabIndex = 6;
            this.labelStamp.Text = "Stamp";
            // 
            // labelTypicalName
            // 
            this.labelTypicalName.Location = new System.Drawing.Point(21, 10);
            this.labelTypicalName.Name = "labelTypicalName";
            this.labelTypicalName.Size = new System.Drawing.Size(34, 13);
            this.labelTypicalName.TabIndex = 7;
            this.labelTypicalName.Text = "[TEMP]";
            // 
            // textEditOffSetX
            // 
            this.textEditOffSetX.Enabled = false;
            this.textEditOffSetX.Location = new System.Drawing.Point(138, 36);
            this.textEditOffSetX.Name = "textEditOffSetX";
            this.textEditOffSetX.Properties.EditValueChangedDelay = 500;
            this.textEditOffSetX.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.textEditOffSetX.Size = new System.Drawing.Size(164, 20);
            this.textEditOffSetX.TabIndex = 8;
            this.textEditOffSetX.EditValueChanged += new System.EventHandler(this.OffSetXValueChanged);
            // 
            // textEditOffSetY
            // 
            this.textEditOffSetY.Enabled = false;
            this.textEditOffSetY.Location = new System.Drawing.Point(138, 62);
            this.textEditOffSetY.Name = "textEditOffSetY";
            this.textEditOffSetY.Properties.EditValueChangedDelay = 500;
            this.textEditOffSetY.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.textEditOffSetY.Size = new System.Drawing.Size(164, 20);
            this.textEditOffSetY.TabIndex = 9;
            this.textEditOffSetY.EditValueChanged += new System.EventHandler(this.OffSetYValueChanged);
            // 
            // textEditWidth
            // 
            this.textEditWidth.Enabled = false;
            this.textEditWidth.Location = new System.Drawing.Point(138, 88);
            this.textEditWidth.Name = "textEditWidth";
            this.textEditWidth.Properties.EditValueChangedDelay = 500;
            this.textEditWidth.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.textEditWidth.Size = new System.Drawing.Size(164, 20);
            this.textEditWidth.TabIndex = 10;
            this.textEditWidth.EditValueChanged += new System.EventHandler(this.WidthValueChanged);
            // 
            // textEditHeight
            // 
            this.textEditHeight.Enabled = false;
            this.textEditHeight.Location = new System.Drawing.Point(138, 114);
            this.textEditHeight.Name = "textEditHeight";
            this.textEditHeight.Properties.EditValueChangedDelay = 500;
            this.textEditHeight.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.textEditHeight.Size = new System.Drawing.Size(164, 20);
            this.textEditHeight.TabIndex = 11;
            this.textEditHeight.EditValueChanged += new System.EventHandler(this.HeightValueChanged);
            // 
            // lookUpEditDirection
            // 
            this.lookUpEditDirection.Enabled = false;
            this.lookUpEditDirection.Location = new System.Drawing.Point(138, 140);
            this.lookUpEditDirection.Name = "lookUpEditDirection";
            this.lookUpEditDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditDirection.Properties.NullText = "";
            this.lookUpEditDirection.Size = new System.Drawing.Size(164, 20);
            this.lookUpEditDirection.TabIndex = 12;
            this.lookUpEditDirection.EditValueChanged += new System.EventHandler(this.DirectionValueChanged);
            this.lookUpEditDirection.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.DirectionValueChanging);
            // 
            // checkEditAllowedPositionChanges
            // 
            this.checkEditAllowedPositionChanges.Enabled = false;
            this.checkEditAllowedPositionChanges.Location = new System.Drawing.Point(138, 170);
            this.checkEditAllowedPositionChanges.Name = "checkEditAllowedPositionChanges";
            this.checkEditAllowedPositionChanges.Properties.Caption = "";
            this.checkEditAllowedPositionChanges.Size = new System.Drawing.Size(75, 20);
            this.checkEditAllowedPositionChanges.TabIndex = 13;
            this.checkEditAllowedPositionChanges.EditValueChanged += new System.EventHandler(this.AllowedPositionChangesValueChanged);
            this.checkEditAllowedPositionChanges.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.AllowPositionChangesValueChanging);
            // 
            // checkEditStamp
            // 
            this.checkEditStamp.Enabled = false;
            this.checkEditStamp.Location = new System.Drawing.Point(138, 196);
            this.checkEditStamp.Name = "checkEditStamp";
            this.checkEditStamp.Properties.Caption = "";
            this.checkEditStamp.Size = new System.Drawing.Size(75, 20);
            this.checkEditStamp.TabIndex = 14;
            this.checkEditStamp.EditValueChanged += new System.EventHandler(this.StampValueChanged);
            // 
            // simpleButtonEditPosition
            // 
            this.simpleButtonEditPosition.Enabled = false;
            this.simpleButtonEditPosition.Location = new System.Drawing.Point(21, 218);
            this.simpleButtonEditPosition.Name = "simpleButtonEditPosition";
            this.simpleButtonEditPosition.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonEditPosition.TabIndex = 15;
            this.simpleButtonEditPosition.Text = "Edit position";
            this.simpleButtonEditPosition.Visible = false;
            this.simpleButtonEditPosition.Click += new System.EventHandler(this.ButtonEditPositionClick);
            // 
            // TypicalElectricalConfigurationUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonEditPosition);
            this.Controls.Add(this.checkEditStamp);
            this.Controls.Add(this.checkEditAllowedPositionChanges);
            this.Controls.Add(this.lookUpEditDirection);
            this.Controls.Add(this.textEditHeight);
            this.Controls.Add(this.textEditWidth);
            this.Controls.Add(this.textEditOffSetY);
            this.Controls.Add(this.textEditOffSetX);
            this.Controls.Add(this.labelTypicalName);
            this.Controls.Add(this.labelStamp);
            this.Controls.Add(this.labelAllowePositionChanges);
            this.Controls.Add(this.labelDirection);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.labelOffSetY);
            this.Controls.Add(this.labelOffSetX);
            this.Name = "TypicalElectricalConfigurationUC";
            this.Size = new System.Drawing.Size(350, 276);
            ((System.ComponentModel.ISupportInitialize)(this.textEditOffSetX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOffSetY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAllowedPositionChanges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStamp.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #region IBaseUC implementation

        /// <summary>
        /// These map the interface straight onto the underlying Control properties. Setting Enabled
        /// to false disables every child editor as well, whatever the per-editor Editable or Fixed
        /// calls chose.
        /// </summary>
        string IBaseUC.Name
        {
            get => this.Name;
            set => this.Name = value;
        }

        object IBaseUC.Tag
        {
            get => this.Tag;
            set => this.Tag = value;
        }

        bool IBaseUC.Enabled
        {
            get => this.Enabled;
            set => this.Enabled = value;
        }

        #endregion IBaseUC implementation

        #endregion
    }
}
