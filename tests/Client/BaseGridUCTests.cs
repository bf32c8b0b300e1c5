using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Client.Builders.Ribbons;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.DataLayer;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class BaseGridUCTests
    {
        /// <summary>
        /// The grid's designer code reads its selection colours from the control's own resources; every grid screen is built on it.
        /// </summary>
        [Fact]
        public void AGridIsBuiltWithTheSelectedItemColourOfTheProgram()
        {
            using (var uc = new BaseGridUC(GuiSupport.GuiView.BaseGridUC))
                Assert.Equal(GuiSupport.Appearance.ItemSelectedColor.ToArgb(), uc.GridView.Appearance.FocusedRow.BackColor.ToArgb());
        }

        /// <summary>
        /// Saving a layout saves every grid in it, not only the first that saves.
        /// </summary>
        [Fact]
        public void ALayoutSavesEachOfItsGrids()
        {
            using (ClientKernel.Load())
            using (var layout = new DevExpress.XtraLayout.LayoutControl())
            using (var uc = new BaseLayoutControlUC(layout))
            {
                DialogProgressController.Instance.Initialize(ServiceLocator.Get<IFormBuilder>().BuilderLoginForm(new LoginSettings(), string.Empty), typeof(TMWaitForm));
                var grids = new[] { new BaseGridUC(GuiSupport.GuiView.BaseGridUC), new BaseGridUC(GuiSupport.GuiView.BaseGridUC) };
                foreach (var grid in grids)
                {
                    layout.Controls.Add(grid);
                    grid.SetEditMode();
                }
                Assert.All(grids, g => Assert.True(g.EditMode));

                Assert.True(uc.SaveModifications());
                Assert.All(grids, g => Assert.False(g.EditMode));
            }
        }

        /// <summary>
        /// A grid with a second view (a detail view beside its main one) gets the second view's saved layout back.
        /// </summary>
        [Fact]
        public void AGridWithTwoViewsGetsEachViewsLayoutBack()
        {
            using (var form = new Form())
            using (var uc = new BaseGridUC(GuiSupport.GuiView.BaseGridUC))
            {
                var detail = new DevExpress.XtraGrid.Views.Grid.GridView(uc.GridControl) { Name = "detail" };
                var column = detail.Columns.AddVisible("Name", "Name");
                column.Width = 123;
                form.Controls.Add(uc);
                form.Show();
                var settings = uc.GetLayoutSettingsToSave();
                column.Width = 50;
                uc.RestoreLayoutSettingsSaved(settings);
                Assert.Equal(123, column.Width);
            }
        }

        /// <summary>
        /// A screen's grid fills the main window's content panel, and the information panel sits below the ribbon's page
        /// tabs: the layout that the designer code of the grid, the content panel and the main window reads from their resources;
        /// a screen opened again keeps the layout of its panels and grid columns, and a lone detail asking for the right sits there,
        /// as wide as its buttons need.
        /// </summary>
        [Fact]
        public void AGridScreenFillsTheMainWindowBelowTheRibbon()
        {
            using (ClientKernel.Load())
            {
                var main = (MainForm)Screens.Open("Company standard");
                main.WindowState = FormWindowState.Normal;
                main.SetBounds(0, 0, 1400, 900);
                Application.DoEvents();
                var content = main.ContentPart.Parent;
                var gridControl = Screens.Find<BaseGridUC>(main).GridControl;
                var grid = content.RectangleToClient(gridControl.RectangleToScreen(gridControl.ClientRectangle));
                Assert.True(grid.Width >= content.ClientSize.Width - 4 && grid.Height >= content.ClientSize.Height - 4, grid + " in " + content.ClientSize);
                var information = main.Controls.Find("panelControlApplicationInformation", false).Single();
                var client = main.Controls.Find("clientPanel", false).Single();
                Assert.True(information.Visible && information.Top >= main.Ribbon.Bottom && information.Bottom <= client.Top, information.Bounds + " " + client.Bounds);

                // A screen with detail panels beside its list, opened again after another, gets its saved layout back:
                // its panels, and its grids' columns in their order and widths.
                var modules = main.Ribbon.Items.First(i => (i.Tag as MenuItemTag)?.MenuItem == MenuItemType.LibraryElectricalModule);
                string Columns() => string.Join(" | ", ClientKernel.Descendants(main).OfType<DataGridView>().Where(t => t.Visible)
                    .Select(t => string.Join(", ", t.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText + "/" + c.Width))));
                modules.PerformClick();
                var list = Screens.Find<ModuleBaseUC>(main).Parent.Bounds;
                var columns = Columns();
                main.Ribbon.Items.First(i => i.Caption == "Company standard").PerformClick();
                modules.PerformClick();
                Assert.Equal(list, Screens.Find<ModuleBaseUC>(main).Parent.Bounds);
                Assert.Equal(columns, Columns());

                // A lone detail that asks for the right (System › Users' rights, Position.Right) sits right of the list, full height.
                main.Ribbon.Items.First(i => i.Caption == "Users").PerformClick();
                var users = Screens.Find<SystemUsersUC>(main);
                var rights = Screens.Find<AccessRightsUC>(main);
                var profiles = users.RectangleToScreen(users.ClientRectangle);
                var detail = rights.RectangleToScreen(rights.ClientRectangle);
                Assert.True(detail.Left >= profiles.Right && detail.Bottom > profiles.Top + profiles.Height / 2, profiles + " " + detail);

                // A detail at the right is as wide as its button bar needs (Manager › Panel attributes' library attributes).
                main.Ribbon.Items.First(i => i.Caption == "Panel attributes").PerformClick();
                var library = Screens.Find<TabViewUC>(main);
                var area = library.RectangleToScreen(library.ClientRectangle);
                Assert.All(ClientKernel.Descendants(library).OfType<Button>().Where(b => b.Visible), b => Assert.True(area.Contains(b.RectangleToScreen(b.ClientRectangle)), b.Text + " " + area));
                main.Close();
            }
        }

        /// <summary>
        /// The program best-fits a grid on its first show, here while its data is reloaded inside BeginUpdate … EndUpdate:
        /// Library › Attributes › Selection list's lists show each header whole.
        /// </summary>
        [Fact]
        public void AGridFittedOnItsFirstShowInsideAnUpdateKeepsTheFit()
        {
            using (ClientKernel.Load())
            {
                var main = Screens.Open("Selection list");
                var lists = ClientKernel.Descendants(main).OfType<BaseGridUC>().OrderBy(g => g.FunctionTag).First();
                var table = ClientKernel.Descendants(lists).OfType<DataGridView>().Single();
                Assert.All(table.Columns.Cast<DataGridViewColumn>(), c => Assert.True(c.Width >= TextRenderer.MeasureText(c.HeaderText, table.Font).Width, c.HeaderText + "/" + c.Width));
                main.Close();
            }
        }
    }
}
