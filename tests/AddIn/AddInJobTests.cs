/*
 * Exercises the AutoCAD add-in end to end: connecting its API under a licence, the connect
 * dialog's refusal of a wrong password, the data set generated for a project, and inserting,
 * updating and removing a typical on a drawing page. Each test first registers the API's services
 * with SetupApiDependencies, either directly or through SelectProjectOfANewStandard. Connect
 * builds a new store with one user, clears the shared user context's module permissions and
 * connects inside a licence scope. SelectProjectOfANewStandard builds on Connect by committing a
 * standard with one project and selecting it, and the data-set test then reads that project back
 * through TmApiService.SelectedProject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.AddIn.AutoCAD;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Controllers;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Service;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.Api.Utils;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Generators;
using CompanyStandard = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.CompanyStandard;
using Project = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project;
using ElectricalLocation = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ElectricalLocation;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;
using Xunit;
using static TypicalManager.UnitTesting.Client.SystemScreenTests;

namespace TypicalManager.UnitTesting.AddIn
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another. These tests need that because they
    /// share the service locator's user context, the selected project and the add-in's saved
    /// settings.
    /// </summary>
    [Collection("AddIn")]
    public class AddInJobTests
    {
        [Fact]
        public void ConnectLogsInToTheLicenceFirstAndIsRefusedBeforeTheDatabase()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            // No licence scope is opened and no store was created for these names, so the
            // FunctionalException shows that the licence step refuses the connect before it
            // reaches a database.
            Assert.Throws<FunctionalException>(() => new ApiConnectionService().ConnectToDatabase(AuthenticationMode.SQL, "user", "pw", "sa", "sapw", "localhost", "TM", ApiFeature.Electrical));
        }

        [Fact]
        public void HelpAndSupportResolveInTheAddInsKernel()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            var service = new ApiConnectionService();
            // The test holds no assertion: it passes as long as both calls find what they need in
            // the add-in's container without throwing.
            service.ShowAutocadHelp(null);
            service.ShowSupport();
        }

        /// <summary>
        /// The connect's licence gives its user the Electrical module that the connect asks for, and only while it holds the
        /// feature: else the connect is refused with the licence's message.
        /// </summary>
        [Fact]
        public void ConnectGivesTheElectricalModuleOfItsLicence()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            // A licence holding only TM_SOFTWARE lacks TM_ELECTRICAL, so the connect throws with
            // that feature's message. Connect cleared the permissions first, so the empty list
            // proves the refused connect granted nothing.
            Assert.Equal("TM_ELECTRICAL: no valid licence.", Assert.Throws<FunctionalException>(() => Connect(new ApiConnectionService(), "TM_SOFTWARE")).Message);
            Assert.Empty(ServiceLocator.Resolve<ICurrentUserContext>().ModulePermissions);

            // A null validation result means the connect went through, and the permissions then
            // hold exactly one entry, Electrical.
            Assert.Null(Connect(new ApiConnectionService(), "TM_ELECTRICAL"));
            Assert.Equal(new List<ModulePermission> { ModulePermission.Electrical }, ServiceLocator.Resolve<ICurrentUserContext>().ModulePermissions);
        }

        /// <summary>
        /// The connect dialog refuses a wrong password with its message form: the picture stands below all the message's
        /// lines, and the OK button shows.
        /// </summary>
        [Fact]
        public void WrongPasswordIsRefusedWithTheWholeMessageAndItsOkButton()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            var login = Client.ClientKernel.NewStore("anna", "secret");
            new ApiConnectionService().DisconnectFromSql();
            string caption = null;
            bool whole = false;
            using (Client.ClientKernel.Licence("TM_ELECTRICAL"))
            using (var timer = new Timer { Interval = 100, Enabled = true })
            {
                // Each tick takes one step. The first fills the form and clicks Connect, a tick
                // that finds the message form records its caption and layout and closes it, and
                // once caption is set the next tick closes the connect dialog so the blocking call
                // returns. Checking caption first keeps that last step from refilling the form.
                timer.Tick += (s, e) =>
                {
                    var connect = Application.OpenForms.OfType<ConnectToTypicalManagerProjectForm>().Single();
                    var message = Application.OpenForms.OfType<MessagesForm>().SingleOrDefault();
                    if (caption != null) connect.Close();
                    else if (message != null)
                    {
                        var layout = Field<LayoutControl>(message, "layoutControl1");
                        var ok = Field<Control>(message, "simpleButton3");
                        caption = Field<LayoutControlItem>(message, "control_Image").Text;
                        // The picture counts as below the message when its top is at least the
                        // height of the caption text measured in the layout's font. The OK button
                        // must also be visible and end inside the layout's client area.
                        whole = Field<Control>(message, "pictureBox1").Top >= TextRenderer.MeasureText(caption, layout.Font).Height && ok.Visible && ok.Bottom <= layout.ClientSize.Height;
                        message.Close();
                    }
                    else if (Field<RadioGroup>(connect, "radio_Authentication").SelectedIndex != 1)
                    {
                        Field<RadioGroup>(connect, "radio_Authentication").SelectedIndex = 1;
                        Field<ComboBoxEdit>(connect, "comboBoxEdit_Servers").EditValue = login.ServerName;
                        Field<ComboBoxEdit>(connect, "comboBoxEdit_Databases").EditValue = login.DatabaseName;
                        Field<Control>(connect, "edit_Username").Text = "anna";
                        Field<Control>(connect, "edit_Password").Text = "wrong";
                        // BeginInvoke posts the click to run after this Tick handler returns, so
                        // the connect and the message form it opens don't run inside the handler.
                        connect.BeginInvoke(new Action(Field<Button>(connect, "simpleButton_Connect").PerformClick));
                    }
                };
                new ConnectionController().ConnectToTypicalManagerProject();
            }
            Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties.Settings.Default.Reset(); // the connect saves the password under this run's key, which a later run can't read

            Assert.Equal("STRING_SYS_CORE_WRNG_LOGIN_SQL_USER_NAME_OR_PWD_NOT_VALID", caption.Trim());
            Assert.True(whole);
        }

        /// <summary>
        /// The add-in's connect to a new store with one user, under a licence that holds the features; a new start holds
        /// no module.
        /// </summary>
        private static IValidationResult Connect(ApiConnectionService service, params string[] features)
        {
            var login = Client.ClientKernel.NewStore("anna", "secret");
            // The user context is shared through the service locator, so permissions left by an
            // earlier connect are cleared and the caller's assertions see only this connect's
            // grants.
            ServiceLocator.Resolve<ICurrentUserContext>().ModulePermissions.Clear();
            // The return inside using disposes the licence scope as soon as ConnectToDatabase
            // returns, so the licence holds only for the connect itself.
            using (Client.ClientKernel.Licence(features))
                return service.ConnectToDatabase(AuthenticationMode.SQL, login.UserName, login.UserPassword, null, null, login.ServerName, login.DatabaseName, ApiFeature.Electrical);
        }

        /// <summary>
        /// Connects the API to a new store under a licence holding Electrical and selects a project the way the connect
        /// dialog does.
        /// </summary>
        internal static ApiConnectionService SelectProjectOfANewStandard()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            var service = new ApiConnectionService();
            Assert.Null(Connect(service, "TM_ELECTRICAL"));
            // The standard and its project are created in the connected service's unit of work and
            // committed with CommitAll before GetCompanyStandards and GetProjects look them up by
            // name.
            var standard = new CompanyStandard(service.DataService.UnitOfWork) { Name = "Standard" };
            standard.Projects.Add(new Project(service.DataService.UnitOfWork) { Name = "Plant" });
            service.DataService.CommitAll();

            Assert.Contains("Standard", TmApiService.GetCompanyStandards(service));
            Assert.Equal(new[] { "Plant" }, TmApiService.GetProjects("Standard"));
            // Selecting by name stores the project in TmApiService's static SelectedProject, which
            // callers such as the data-set test read afterwards.
            TmApiService.SetSelectedProject("Plant");
            return service;
        }

        [Fact]
        public void DataSetOfTheProjectHoldsEachPageWithItsTypicalsPositionsAndVariableValues()
        {
            SelectProjectOfANewStandard();
            // Everything below is built in the selected project's own session and only linked
            // through collections, with no commit, so the generator reaches it through the project
            // object it is given.
            var session = TmApiService.SelectedProject.GetTypicalManagerProject().Session;
            var location = new ElectricalLocation(session) { Name = "Hall" };
            location.SetPluginModuleSetting(new PluginModuleSetting(session) { Name = "AutoCAD" });
            TmApiService.SelectedProject.GetTypicalManagerProject().ElectricalLocations.Add(location);
            var page = new TemplateElectrical(session) { PageNumber = "01" };
            location.TemplateElectricals.Add(page);
            var motor = new TypicalElectrical(session) { Name = "MOTOR", OffSetX = 40, OffSetY = 80 };
            motor.TypicalVariables.Add(new TypicalVariable(session) { Name = "TAG", Default = "M1" });
            var placed = new SelectionTypicalElectrical(session) { Typical = motor };
            page.SelectionTypicalElectricals.Add(placed);

            var table = new ElectricalGeneratorAutoCad().GenerateAutoCadElectricalDataSet(TmApiService.SelectedProject.GetTypicalManagerProject()).Tables.Cast<System.Data.DataTable>().Single();

            // Row 0 marks the page: TYPICAL holds *PAGE* and GUID holds the page's GlobalId.
            Assert.Equal(new object[] { "*PAGE*", page.GlobalId.ToString() }, new[] { table.Rows[0]["TYPICAL"], table.Rows[0]["GUID"] });
            // Row 1 is the placed MOTOR. Its offsets 40 and 80 come out as the strings "40" and
            // "80", and GUID is the placement's GlobalId rather than the typical's. VARIABLES
            // names <%TAG%>, a column named <%TAG%> holds its default M1, and Page name holds the
            // page number 01.
            Assert.Equal(new object[] { "MOTOR", "40", "80", placed.GlobalId.ToString(), "<%TAG%>", "M1", "01" },
                         new[] { "TYPICAL", "X", "Y", "GUID", "VARIABLES", "<%TAG%>", "Page name" }.Select(c => table.Rows[1][c]));
        }

        [Fact]
        public void TypicalIsInsertedWithItsVariablesUpdatedAndRemovedOnThePage()
        {
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // MOTOR.dwg sits in the folder given to TmAutoCadDrawing and matches the typical's
            // Name. Its tab-separated lines hold an MTEXT and a TEXT entity whose texts use the
            // <%TAG%> and <%KW%> placeholders.
            File.WriteAllLines(Path.Combine(directory, "MOTOR.dwg"), new[] { "#stand-in drawing 1", "E\tMTEXT\t0\t0\t0\tMotor <%TAG%>", "E\tTEXT\t5\t0\t0\t<%TAG%> <%KW%> kW" });
            var typical = new ElectricalTypical { Name = "MOTOR", XValue = 10, YValue = 20, Guid = Guid.NewGuid() };
            typical.VariableValues["<%TAG%>"] = "M1";
            typical.VariableValues["<%KW%>"] = "4";
            var page = Path.Combine(directory, "PAGE01.dwg");

            using (var drawing = new TmAutoCadDrawing(directory))
            {
                drawing.CreateNewDrawing(page, string.Empty);
                Assert.True(drawing.InsertTypical(typical));
                // Inserting fills KW with 4. Changing it to 7.5 and calling UpdateTypical must
                // rewrite the inserted text, so the reopened page reads "<%TAG%> <%KW%> kW" as "M1
                // 7.5 kW".
                typical.VariableValues["<%KW%>"] = "7.5";
                drawing.UpdateTypical(typical);
                drawing.SaveAndClose();
            }

            // A second drawing object opens the saved page, so the checks read what SaveAndClose
            // wrote rather than the first object's state.
            using (var drawing = new TmAutoCadDrawing(directory))
            {
                drawing.OpenFile(page);
                Assert.True(drawing.IsTypicalManagerGenerated);
                // Several entities of one inserted typical may report its Guid, so Distinct must
                // leave exactly that one Guid.
                Assert.Equal(new[] { typical.Guid.ToString() }, drawing.GetAllTypicalGuidsFromPage().Distinct());
                Assert.Contains(drawing.GetTypicalVariableData(), v => v.Item1 == typical.Guid && v.Item3 == "M1 7.5 kW");
                drawing.RemoveTypical(typical.Guid.ToString());
                Assert.Empty(drawing.GetAllTypicalGuidsFromPage());
                drawing.Close();
            }
            Directory.Delete(directory, true);
        }
    }
}
