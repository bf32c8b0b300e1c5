using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class LibraryDataScreenTests
    {
        /// <summary>
        /// Logs in, clicks the ribbon item, hands the screen's control of type T to the user's actions, closes the main
        /// window (which saves) and returns the names of the store's objects of type TStored.
        /// </summary>
        private static List<string> OnScreen<T, TStored>(string caption, System.Action<T> act, System.Func<TStored, string> name) where T : Control
        {
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                ClientKernel.ActivateNewCompanyStandard("Acme");
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();
                main.Ribbon.Items.First(i => i.Caption == caption && i.Enabled).PerformClick();
                act(Descendants(main).OfType<T>().Single());
                main.Close();
                using (var uow = new UnitOfWork(ServiceLocator.Resolve<IDataService>().UnitOfWork.DataLayer))
                    return uow.Query<TStored>().ToList().Select(name).ToList();
            }
        }

        private static IEnumerable<Control> Descendants(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private static void Click(Control uc, string name) => Descendants(uc).OfType<Button>().First(b => b.Name == name && b.CanSelect).PerformClick();

        private static void Type(BaseGridUC uc, string field, object value) => uc.GridView.SetRowCellValue(uc.GridView.FocusedRowHandle, field, value);

        [Fact]
        public void ALanguageIsAddedToTheActiveStandard()
        {
            var names = OnScreen<LanguageUC, Language>("Language", uc =>
            {
                Click(uc, "simpleButtonAdd");
                Type(uc, "Name", "Deutsch");
            }, l => l.Name + "/" + l.CompanyStandard?.Name);
            Assert.Equal(new[] { "English/Acme", "Deutsch/Acme" }, names);
        }

        [Fact]
        public void TheLibraryDataScreenShowsItsModuleTabs()
        {
            OnScreen<EngineeringUC, Language>("Library data", uc => Assert.NotEmpty(Descendants(uc).OfType<BaseGridUC>()), l => l.Name);
            Assert.Empty(ClientKernel.Messages.Skip(1));
        }

        [Fact]
        public void ADashboardIsAdded()
        {
            var names = OnScreen<DashboardDefinitionUC, Dashboard>("Dashboard", uc =>
            {
                Click(uc, "simpleButtonAdd");
                Type(uc, "Name", "Overview");
            }, d => d.Name);
            Assert.Equal(new[] { "Overview" }, names);
        }

        [Fact]
        public void AReportDefinitionIsAdded()
        {
            var names = OnScreen<ReportDefinitionsUC, Report>("Report", uc =>
            {
                ((Fentavex.TypicalManager.Common.UI.Interfaces.UserControls.IBaseGridUC)uc).AddObject();
                Type(uc, "Name", "Pumps");
            }, r => r.Name + "/" + r.CompanyStandard?.Name);
            Assert.Contains("Pumps/Acme", names);
        }
    }
}
