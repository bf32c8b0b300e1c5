/*
 * Paints a DevExpress SimpleButton, turning off automatic fore-color correction whenever the
 * appearance sets its own back color, so the text keeps its assigned color.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Fentavex.TypicalManager.Client.Components
{
    public class FentavexButton : SimpleButton
    {
        public FentavexButton()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // WindowsFormsSettings is static, so the setting is saved here and restored in
            // finally, even if painting throws.
            DefaultBoolean oldValue = WindowsFormsSettings.AutoCorrectForeColor;

            try
            {
                if (Appearance.Options.UseBackColor)
                {
                    WindowsFormsSettings.AutoCorrectForeColor = DefaultBoolean.False;
                }

                base.OnPaint(e);
            }
            finally
            {
                WindowsFormsSettings.AutoCorrectForeColor = oldValue;
            }
        }
    }
}
