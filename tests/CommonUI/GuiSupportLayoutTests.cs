/*
 * Saves a form's layout and restores it into a new form, checking position, size and window state.
 * Minimized forms are neither saved nor restored, and a stored grid layout turns from text into
 * bytes and back.
 */
using System.Drawing;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI;
using Xunit;

namespace TypicalManager.UnitTesting.CommonUI
{
    public class GuiSupportLayoutTests
    {
        [Fact]
        public void AFormReopensWhereItWasSaved()
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            // The point is taken as offsets from the working area's corner, so it lies on the
            // primary screen whatever that screen's bounds are.
            var location = new Point(area.Left + 10, area.Top + 20);
            FormLayoutSettings saved;
            // A Manual start position keeps the Location that is set.
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = location, Size = new Size(300, 200) })
            {
                // The layout is read while the form is still alive, before the using block
                // disposes it.
                saved = GuiSupport.GetFormLayoutSettings(form);
            }

            using (var reopened = new Form())
            {
                GuiSupport.RestoreFormLayoutSettings(saved, reopened);

                Assert.Equal(location, reopened.Location);
                Assert.Equal(new Size(300, 200), reopened.Size);
                Assert.Equal(FormWindowState.Normal, reopened.WindowState);
            }
        }

        [Fact]
        public void AMinimizedFormIsNeitherSavedNorRestored()
        {
            using (var form = new Form { WindowState = FormWindowState.Minimized })
            {
                // A minimized form yields no settings at all.
                Assert.Null(GuiSupport.GetFormLayoutSettings(form));
            }
            using (var form = new Form { Size = new Size(300, 200) })
            {
                // Restoring a Minimized setting is ignored, so the form keeps 300×200 and does not
                // take 500×400.
                GuiSupport.RestoreFormLayoutSettings(new FormLayoutSettings(Point.Empty, new Size(500, 400), FormWindowState.Minimized), form);

                Assert.Equal(new Size(300, 200), form.Size);
            }
        }

        [Fact]
        public void AStoredLayoutReadsBackAsItsText()
        {
            // The setting starts with no bytes, and assigning its text gives it a layout.
            var setting = new GuiSupport.LayoutSetting("MainForm", "AllControls", "Grid", null) { SettingText = "<layout/>" };

            Assert.True(setting.HasSetting);
            // A new setting built from the first one's Layout bytes reads back the same text.
            Assert.Equal("<layout/>", new GuiSupport.LayoutSetting("MainForm", "AllControls", "Grid", setting.Layout).SettingText);
            // An empty byte array counts as no setting.
            Assert.False(new GuiSupport.LayoutSetting("MainForm", "AllControls", "Grid", new byte[0]).HasSetting);
        }
    }
}
