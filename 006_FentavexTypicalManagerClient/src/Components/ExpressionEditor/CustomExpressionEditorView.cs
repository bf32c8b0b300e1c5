/*
 * Dialog that hosts the custom expression editor and remembers its layout between openings. On
 * load it restores the form layout, splitter position and zoom factor from user settings. On close
 * it writes the same three values back under the same keys. The OK action sets the dialog result
 * and closes the form, which also runs that save.
 */
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Common.UI;
using DevExpress.DataAccess.UI.ExpressionEditor;

namespace Fentavex.TypicalManager.Client.Components.ExpressionEditor
{
    public class CustomExpressionEditorView : ExpressionEditorView
    {
        /// <summary>
        /// Each view creates its own services instance, used here only for reading and writing
        /// these user settings.
        /// </summary>
        private readonly BusinessLayerServices BusinessServices = new BusinessLayerServices();

        public CustomExpressionEditorView(CustomExpressionEditorControl expressionEditor, string expressionString)
            : base(expressionEditor.LookAndFeel, expressionEditor)
        {
            ExpressionString = expressionString;
            CustomEditorControl = expressionEditor;
            Initialize();
        }

        private CustomExpressionEditorControl CustomEditorControl { get; }

        public string Caption
        {
            get => Text;
            set => Text = value;
        }

        private void Initialize()
        {
            // Closing here runs OnClosed, so the layout is saved after OK just as after any other
            // close.
            Ok += delegate
            {
                DialogResult = DialogResult.OK;
                Close();
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The layout is read under the same category and name that OnClosed stores it with.
            GuiSupport.RestoreFormLayoutSettings(BusinessServices.UserSetting.GetSetting("ExpressionEditorLayoutSettings", "ExpressionEditorView"), this);
            // Missing or unparsable values are skipped, and the control keeps its current splitter
            // and zoom. The zoom is read with the invariant culture it is written with.
            if (int.TryParse(BusinessServices.UserSetting.GetSetting("ExpressionEditorLayoutSettings_Splitter"), out int splitValue))
                CustomEditorControl.SplitViewPosition = splitValue;
            if (float.TryParse(BusinessServices.UserSetting.GetSetting("ExpressionEditorLayoutSettings_ZoomFactor"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float zoomValue))
                CustomEditorControl.ZoomFactor = zoomValue;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            FormLayoutSettings formLayoutSettings = GuiSupport.GetFormLayoutSettings(this);
            BusinessServices.UserSetting.SetSetting("ExpressionEditorLayoutSettings", "ExpressionEditorView", formLayoutSettings, null);
            // The splitter is written as an integer string, which int.TryParse in OnLoad reads
            // back.
            BusinessServices.UserSetting.SetSetting("ExpressionEditorLayoutSettings_Splitter", CustomEditorControl.SplitViewPosition.ToString());
            BusinessServices.UserSetting.SetSetting("ExpressionEditorLayoutSettings_ZoomFactor", CustomEditorControl.ZoomFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
