using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Client.UserControls.Base;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ProjectStructureScreenTests
    {
        private static void Login()
        {
            Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
            ClientKernel.ActivateNewCompanyStandard("Acme");
        }

        private static Form Open(string caption)
        {
            var main = ClientKernel.Application.FormController.MainForm;
            main.Show();
            main.Ribbon.Items.First(i => i.Caption == caption && i.Enabled).PerformClick();
            return main;
        }

        private static void Click(BaseGridUC uc, string item) => uc.GetContextPopupMenu().ItemLinks.First(l => l.Item.Name == item).Item.PerformClick();

        /// <summary>
        /// Projects: the list shows the store's projects; its menu copies the focused one under the name and id typed into
        /// the copy form, and makes the selected one active, which reads the team state through 012's T-SQL and so stops
        /// at the connection (no SQL Server).
        /// </summary>
        [Fact]
        public void ProjectsCopiesAndActivatesAProject()
        {
            using (ClientKernel.Load())
            {
                Login();
                ClientKernel.ActivateNewProject("Mill");
                ClientKernel.ActivateNewProject("Plant");
                var main = Open("Projects");
                var uc = ClientKernel.Descendants(main).OfType<ProjectsUC>().Single();
                Assert.Equal(2, uc.GridView.RowCount);
                uc.GridView.FocusedRowHandle = uc.GridView.LocateByValue("Name", "Mill");
                uc.GridView.SelectRow(uc.GridView.FocusedRowHandle);

                var copy = new Timer { Interval = 200, Enabled = true };
                copy.Tick += (s, e) => Application.OpenForms.OfType<CopyProjectForm>().ToList().ForEach(f =>
                {
                    ClientKernel.Descendants(f).OfType<TextEdit>().ToList().ForEach(t => t.Text = "Mill 2");
                    ClientKernel.Descendants(f).OfType<SimpleButton>().First().PerformClick();
                });
                Click(uc, "barButtonItemCopy");
                copy.Dispose();
                Assert.Equal("Mill 2", ServiceLocator.Resolve<IProjectService>().GetAllProjects().Single(p => p.Name == "Mill 2").ProjectId);

                var error = Record.Exception(() => Click(uc, "Caption_ActivateProject"));
                Assert.Contains("SqlConnectionBuilder", error?.StackTrace);
                main.Close();
            }
        }

        /// <summary>
        /// Project structure: the tree screen (a BaseDBTreeListUC) opens on the active project from its ribbon item; its
        /// Row button adds a level to the store; a level copies with its sub levels (ProjectProduct.Copy).
        /// </summary>
        [Fact]
        public void ProjectStructureAddsAndCopiesALevel()
        {
            using (ClientKernel.Load())
            {
                Login();
                var plant = ClientKernel.ActivateNewProject("Plant");
                var main = Open("Project structure");
                var uc = ClientKernel.Descendants(main).OfType<ProjectStructureUC>().Single();
                Assert.Empty(ClientKernel.Messages.Skip(1));

                uc.DoCreateNewLevel();
                ServiceLocator.Resolve<IDataService>().CommitAll();
                Assert.Single(plant.RootProjectProducts);
                // The level's copy, as the screen's Copy asks for it (OnCopyLevel), with its sub level.
                BusinessObjectFactory.CreateProjectProduct(plant.Session, plant.RootProjectProducts.Single(), 0);
                plant.RootProjectProducts.Single().Copy();
                Assert.Equal(2, plant.RootProjectProducts.Count());
                Assert.Equal(4, plant.ProjectProducts.Count);
                main.Close();
            }
        }

        /// <summary>
        /// Hardware structure: its tree opens on the active project from its ribbon item.
        /// </summary>
        [Fact]
        public void HardwareStructureOpensOnTheActiveProject()
        {
            using (ClientKernel.Load())
            {
                Login();
                ClientKernel.ActivateNewProject("Plant");
                var main = Open("Hardware structure");
                Assert.Single(ClientKernel.Descendants(main).OfType<HardwareProductUC>());
                Assert.Empty(ClientKernel.Messages.Skip(1));
                main.Close();
            }
        }

        /// <summary>
        /// Engineering needs the project's calculated configuration: it asks to calculate it, and the calculation reads
        /// the team state through 012's T-SQL, which stops at the connection (no SQL Server), so the screen stays closed.
        /// </summary>
        [Fact]
        public void EngineeringAsksForTheConfigurationCalculation()
        {
            using (ClientKernel.Load())
            {
                Login();
                ClientKernel.ActivateNewProject("Plant");
                var main = Open("Engineering");
                Assert.Equal(new[] { "[Information_AskConfigurationCalculate]" }, ClientKernel.Messages.Skip(1));
                Assert.Empty(ClientKernel.Descendants(main).OfType<EditableBaseUC>());
                main.Close();
            }
        }
    }
}
