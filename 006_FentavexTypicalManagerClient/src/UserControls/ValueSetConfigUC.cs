using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The configuration attributes of one value set in a grid, under a button named after the
    /// value set that leads back to it; the config type column has a button that asks to change
    /// the row's config type.
    /// </summary>
    public class ValueSetConfigUC : BaseUC
    {
        private const string CONFIG_TYPE_FIELD = "ConfigTypeAsString";

        private readonly ValueSet fValueSet;

        public ValueSetConfigUC(ValueSet valueSet, GuiView viewMode, DragDropMode dragDropMode)
        {
            fValueSet = valueSet;
            ValueSetConfigView = new BaseGridUC(viewMode, dragDropMode) { Dock = DockStyle.Fill };
            var valueSetButton = new SimpleButton { Text = valueSet.Name, Dock = DockStyle.Top };

            valueSetButton.Click += (sender, e) => OnNavigateBack?.Invoke(fValueSet);

            Controls.Add(ValueSetConfigView);
            Controls.Add(valueSetButton);
        }

        internal event OnSelectObject OnNavigateBack;

        public event ButtonPressedEventHandler OnChangeConfigType;

        public BaseGridUC ValueSetConfigView { get; }

        /// <summary>
        /// Shows the configuration attributes; the config type editor gets a button that raises
        /// OnChangeConfigType.
        /// </summary>
        public void Configure(object configAttributes, List<GridField> displayFields)
        {
            ValueSetConfigView.GridController.Configure(configAttributes, displayFields);

            var configTypeColumn = ValueSetConfigView.GridView.Columns[CONFIG_TYPE_FIELD];
            if (configTypeColumn?.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit configTypeEdit)
            {
                configTypeEdit.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
                configTypeEdit.ButtonClick += (sender, e) =>
                {
                    if (e.Button.Kind == ButtonPredefines.Ellipsis)
                    {
                        OnChangeConfigType?.Invoke(sender, e);
                    }
                };
            }
        }

        /// <summary>
        /// Makes the first configuration attribute the active row.
        /// </summary>
        public void SetActiveRow() => ValueSetConfigView.SetActiveRow(ValueSetConfigView.GridView.GetRow(0));

        public ValueSetConfigAttribute SelectedValueSetAttribute() => ValueSetConfigView.GetFocusedRecord<ValueSetConfigAttribute>();
    }
}
