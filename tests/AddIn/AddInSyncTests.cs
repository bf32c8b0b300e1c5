/*
 * Runs the AutoCAD add-in's synchronization end to end against a project kept in a temporary
 * folder. MakeProject builds a location with page 01 holding a MOTOR typical and writes the
 * project file, template and typical drawing as text lines. Each test then connects the palette
 * and either clicks its bar buttons or calls the command controller directly, and checks the
 * resulting drawing and project-file lines or the stored attribute values. The project service is
 * replaced by an intercepting proxy during setup and restored in Dispose. Tests that open modal
 * forms arm a WinForms timer first, so the form is answered while the click blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.AddIn.AutoCAD;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Forms;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Service;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.UserControls;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Electrical;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using Castle.DynamicProxy;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Ninject;
using Xunit;
using ElectricalLocation = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ElectricalLocation;

namespace TypicalManager.UnitTesting.AddIn
{
    /// <summary>
    /// Sharing the AddIn collection with AddInTests keeps xUnit from running these classes in
    /// parallel, which matters because they rebind the process-wide ServiceLocator and use the
    /// single palette instance.
    /// </summary>
    [Collection("AddIn")]
    public class AddInSyncTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own GUID-named folder,
        /// created here at construction; page drawings are written into it beside the starting
        /// files, and Dispose deletes it recursively.
        /// </summary>
        private readonly string fDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        /// <summary>
        /// Set by MakeProject; tests commit their changes through its DataService before
        /// synchronizing, so the sync sees them in the store.
        /// </summary>
        private ApiConnectionService fService;
        /// <summary>
        /// Kept so tests can rename or delete the page and add placements to it.
        /// </summary>
        private TemplateElectrical fPage;
        private TypicalVariable fTag;
        private SelectionTypicalElectrical fPlaced;
        /// <summary>
        /// Binding in force before the proxy was installed, recorded so Dispose can put it back;
        /// every test calls MakeProject, so it is set by the time Dispose runs.
        /// </summary>
        private IProjectService fPreviousProjects;

        public void Dispose()
        {
            // A ProjectService2 is rebound by type so later resolves go through the kernel again;
            // any other service is restored as the same constant instance.
            if (fPreviousProjects is ProjectService2)
                ServiceLocator.Singleton.Rebind<IProjectService>().To<ProjectService2>();
            else
                ServiceLocator.Singleton.Rebind<IProjectService>().ToConstant(fPreviousProjects);
            // The recursive delete also removes the drawings that synchronization created.
            Directory.Delete(fDirectory, true);
        }

        /// <summary>
        /// A selected project with one AutoCAD location holding page 01 with a MOTOR typical, its project file, template and typical folder.
        /// </summary>
        private void MakeProject()
        {
            fService = AddInJobTests.SelectProjectOfANewStandard();
            // The proxy has to be installed before SelectedProject is used below and before any
            // connect reads the active project.
            AnswerTheActiveProject();
            var project = TmApiService.SelectedProject.GetTypicalManagerProject();
            var location = new ElectricalLocation(project.Session) { Name = "Hall" };
            location.SetPluginModuleSetting(new PluginModuleSetting(project.Session) { Name = "AutoCAD" });
            project.ElectricalLocations.Add(location);
            fPage = new TemplateElectrical(project.Session) { PageNumber = "01" };
            location.TemplateElectricals.Add(fPage);
            // Offsets 40 and 80 are where the typical's text ends up: "<%TAG%>" at 0,0 in
            // MOTOR.dwg becomes "E\tTEXT\t40\t80\t0\tM1" in the page drawing, carrying the TAG
            // default.
            var motor = new TypicalElectrical(project.Session) { Name = "MOTOR", OffSetX = 40, OffSetY = 80 };
            motor.TypicalVariables.Add(fTag = new TypicalVariable(project.Session) { Name = "TAG", Default = "M1" });
            fPage.SelectionTypicalElectricals.Add(fPlaced = new SelectionTypicalElectrical(project.Session) { Typical = motor });
            // The project file starts with only its header line; synchronization appends one line
            // per page drawing, for example "01.dwg".
            File.WriteAllLines(Path.Combine(fDirectory, "Plant.wdp"), new[] { "*[1]Plant" });
            File.WriteAllLines(Path.Combine(fDirectory, "A3.dwt"), new[] { "#stand-in drawing 1" });
            // The file name matches the typical's Name, and the folder passed as the last argument
            // of Set below is the typical folder in which it is looked up.
            File.WriteAllLines(Path.Combine(fDirectory, "MOTOR.dwg"), new[] { "#stand-in drawing 1", "E\tTEXT\t0\t0\t0\t<%TAG%>" });
            // Page drawings are read back from fDirectory by the tests, so they are created in the
            // same folder as the project file.
            TmApiService.SelectedProject.Set(fService, Path.Combine(fDirectory, "Plant.wdp"), Path.Combine(fDirectory, "A3.dwt"), fDirectory);
        }

        /// <summary>
        /// Switching the active project reads the team state through T-SQL, which needs SQL Server: the switch sets only the
        /// active project here, the rest goes to the program's project service.
        /// </summary>
        private void AnswerTheActiveProject()
        {
            fPreviousProjects = ServiceLocator.Singleton.Get<IProjectService>();
            var projects = ServiceLocator.Singleton.Get<ProjectService2>();
            // The Castle proxy forwards every IProjectService call to the real ProjectService2
            // except those ActiveProjectSwitch handles itself.
            ServiceLocator.Singleton.Rebind<IProjectService>().ToConstant(new ProxyGenerator().CreateInterfaceProxyWithTarget<IProjectService>(projects, new ActiveProjectSwitch(projects)));
        }

        private sealed class ActiveProjectSwitch : IInterceptor
        {
            private readonly ProjectService2 fProjects;

            public ActiveProjectSwitch(ProjectService2 projects) => fProjects = projects;

            public void Intercept(IInvocation invocation)
            {
                // Matching on the method name catches every overload of SetSelectedProject; its
                // first argument is only set on the data context, and Proceed is never called for
                // it, so the real method does not run.
                if (invocation.Method.Name == nameof(IProjectService.SetSelectedProject))
                    fProjects.Services.DataContext.SetProject((IProject)invocation.Arguments[0]);
                else
                    invocation.Proceed();
            }
        }

        [Fact]
        public void ConnectLoadsTheLocationTreeOfTheSelectedProjectIntoThePalette()
        {
            MakeProject();
            var palette = ElectricalLocationController.Instance;
            TmApiService.ConnectToProject();

            var top = palette.ElectricalLocationUC.GetAllTopNodeObjects();
            // The palette must show exactly one top node, of the API's ElectricalLocation type
            // rather than the business-layer one aliased above, named after the location
            // MakeProject created.
            Assert.Equal("Hall", Assert.IsType<Fentavex.TypicalManager.Api.Electrical.ElectricalLocation>(Assert.Single(top)).Name);
        }

        /// <summary>
        /// Clicks a button of the palette's bar once the connect has loaded the tree and hooked the palette's jobs.
        /// </summary>
        private static void Click(string button)
        {
            var palette = ElectricalLocationController.Instance.ElectricalLocationUC;
            // The connect runs on every click, so each click reloads the tree before the handler
            // runs.
            TmApiService.ConnectToProject();
            ((DevExpress.XtraBars.BarItem)typeof(ElectricalLocationUC).GetField(button, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(palette)).PerformClick();
        }

        [Fact]
        public void SettingsAreSavedOnTheFirstOk()
        {
            MakeProject();
            // The settings form is modal, so the click does not return until it closes; the modal
            // loop still pumps messages, letting this 100 ms timer tick on the UI thread and
            // answer the form.
            using (var confirm = new System.Windows.Forms.Timer { Interval = 100, Enabled = true })
            {
                confirm.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.OfType<AutoCADSettingsForm>().ToList().ForEach(f =>
                {
                    // The first TextEdit in the form's descendant order receives the typical
                    // folder, and setting DialogResult closes the modal form.
                    Client.ClientKernel.Descendants(f).OfType<DevExpress.XtraEditors.TextEdit>().First().Text = @"C:\Typicals";
                    f.DialogResult = System.Windows.Forms.DialogResult.OK;
                });
                Click("button_Settings");
            }

            // Reloading reads back from the store, so the assert proves the folder was saved by
            // the first OK and is not just held in memory.
            TmApiService.SelectedProject.Reload();
            Assert.Equal(@"C:\Typicals", TmApiService.SelectedProject.TypicalDirectory);
        }

        /// <summary>
        /// Reads a file in the test folder by name; a file that synchronization did not create
        /// makes the read throw.
        /// </summary>
        private string[] Drawing(string name) => File.ReadAllLines(Path.Combine(fDirectory, name));

        [Fact]
        public void SynchronizeAllCreatesRenamesAndRemovesThePageDrawingsAndUpdatesTheProjectFile()
        {
            MakeProject();

            // The first sync creates 01.dwg from the template with MOTOR inserted and appends
            // "01.dwg" to the project file.
            Click("barButtonItem_SyncAll");
            Assert.Contains("E\tTEXT\t40\t80\t0\tM1", Drawing("01.dwg"));
            Assert.Equal(new[] { "*[1]Plant", "01.dwg" }, Drawing("Plant.wdp"));

            // The rename is committed first so the next sync sees it; that sync moves the drawing
            // to 02.dwg and replaces the project-file line.
            fPage.PageNumber = "02";
            fService.DataService.CommitAll();
            Click("barButtonItem_SyncAll");
            Assert.Contains("E\tTEXT\t40\t80\t0\tM1", Drawing("02.dwg"));
            Assert.Equal(new[] { "*[1]Plant", "02.dwg" }, Drawing("Plant.wdp"));

            // After the page is deleted, the sync removes 02.dwg, leaving only the three starting
            // files, and strips the project file back to its header.
            fPage.Delete();
            fService.DataService.CommitAll();
            Click("barButtonItem_SyncAll");
            Assert.Equal(new[] { "A3.dwt", "MOTOR.dwg", "Plant.wdp" }, Directory.GetFiles(fDirectory).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(new[] { "*[1]Plant" }, Drawing("Plant.wdp"));
        }

        /// <summary>
        /// A typical whose file is no drawing fails its insert command; the typical queued after it is still inserted.
        /// </summary>
        [Fact]
        public void ATypicalThatFailsToInsertDoesNotStopTheNextOne()
        {
            MakeProject();
            File.WriteAllLines(Path.Combine(fDirectory, "BROKEN.dwg"), new[] { "not a drawing" });
            // Removing and re-adding the MOTOR placement puts the BROKEN one ahead of it in the
            // page's collection.
            fPage.SelectionTypicalElectricals.Remove(fPlaced);
            fPage.SelectionTypicalElectricals.Add(new SelectionTypicalElectrical(fPage.Session) { Typical = new TypicalElectrical(fPage.Session) { Name = "BROKEN" } });
            fPage.SelectionTypicalElectricals.Add(fPlaced);
            fService.DataService.CommitAll();

            Click("barButtonItem_SyncAll");

            Assert.Contains("E\tTEXT\t40\t80\t0\tM1", Drawing("01.dwg"));
        }

        [Fact]
        public void SynchronizeSelectionCreatesOnlyTheSelectedPage()
        {
            MakeProject();
            var other = new TemplateElectrical(fPage.Session) { PageNumber = "02" };
            fPage.ElectricalLocation.TemplateElectricals.Add(other);
            fService.DataService.CommitAll();

            // Only page 02, wrapped as an API ElectricalPage, is passed in, so page 01 must get
            // neither a drawing nor a project-file line.
            CommandController.Synchronize(new SyncEventArgs(new List<object> { new ElectricalPage(other) }));

            Assert.Equal(new[] { "*[1]Plant", "02.dwg" }, Drawing("Plant.wdp"));
            Assert.False(File.Exists(Path.Combine(fDirectory, "01.dwg")));
        }

        [Fact]
        public void SynchronizeVariablesWritesTheChangedValuesIntoTheDrawings()
        {
            MakeProject();
            // The variable sync works on an existing drawing, so 01.dwg is created first with M1.
            Click("barButtonItem_SyncAll");

            // The committed default M2 replaces M1 in the existing text entity, at the same
            // offsets.
            fTag.Default = "M2";
            fService.DataService.CommitAll();
            Click("button_SyncAllVariableToAutocad");

            Assert.Contains("E\tTEXT\t40\t80\t0\tM2", Drawing("01.dwg"));
        }

        /// <summary>
        /// The TAG attribute (M1) of the products of the placed typical and of more placements of its typical on page 01,
        /// synchronized into the page's drawing, where they are then changed to M9.
        /// </summary>
        private List<AttributeText> TagsChangedInTheDrawing(int placements)
        {
            var tags = new List<AttributeText>();
            for (var i = 0; i < placements; i++)
            {
                // The first placement is the one MakeProject already put on the page; each later
                // one is a new placement of the same MOTOR typical.
                var placed = i == 0 ? fPlaced : new SelectionTypicalElectrical(fPage.Session) { Typical = fPlaced.Typical };
                fPage.SelectionTypicalElectricals.Add(placed);
                // Each placement gets its own product and module, so each has its own TAG
                // attribute.
                var product = new Product(fPage.Session) { Id = "M" };
                placed.ModuleElectrical = new ModuleElectrical(fPage.Session) { Product = product };
                var tag = new AttributeText(fPage.Session);
                // The name is written into the stored member fName through XPO's class info
                // instead of through a property.
                tag.ClassInfo.GetMember("fName").SetValue(tag, "TAG");
                product.Attributes.Add(tag);
                // M1 matches the TAG default, so the sync writes the same value the attribute
                // holds.
                tag.ValueAsObject = "M1";
                tags.Add(tag);
            }
            fService.DataService.CommitAll();
            Click("barButtonItem_SyncAll");
            // Rewrites the drawing as an edit made in AutoCAD would: every "\tM1" becomes "\tM9",
            // turning "E\tTEXT\t40\t80\t0\tM1" into "E\tTEXT\t40\t80\t0\tM9".
            File.WriteAllLines(Path.Combine(fDirectory, "01.dwg"), Drawing("01.dwg").Select(l => l.Replace("\tM1", "\tM9")));
            return tags;
        }

        [Fact]
        public void VariableValuesChangedInTheDrawingAreWrittenBackToTheTypicalsAttributes()
        {
            MakeProject();
            var tag = TagsChangedInTheDrawing(1).Single();

            using (var confirm = new System.Windows.Forms.Timer { Interval = 100, Enabled = true })
            {
                // Confirming the synchronize form starts the import that writes the drawing's M9
                // back.
                confirm.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.OfType<SynchronizeToTypicalManagerForm>().ToList().ForEach(f => f.DialogResult = System.Windows.Forms.DialogResult.OK);
                Click("button_SyncAllVariableToTypicalManager");
            }

            // Reload reads from the store, so M9 shows that the import committed the value.
            tag.Reload();
            Assert.Equal("M9", tag.ValueAsText);
        }

        /// <summary>
        /// Cancel clicked on the wait form while the import writes the changed values (in the write of the second one) and
        /// answered Yes: the store keeps the old values and the wait form is closed.
        /// </summary>
        [Fact]
        public void CancelAnsweredYesWhileTheImportWritesKeepsTheStoredValues()
        {
            MakeProject();
            var tags = TagsChangedInTheDrawing(4);

            using (var confirm = new System.Windows.Forms.Timer { Interval = 100, Enabled = true })
            {
                confirm.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.OfType<SynchronizeToTypicalManagerForm>().ToList().ForEach(f =>
                {
                    var session = ((DevExpress.Xpo.PersistentBase)ServiceLocator.Resolve<ProjectService2>().Services.DataContext.Project).Session;
                    var written = session.GetObjectByKey<AttributeText>(tags[1].Oid); // the import's unit of work, whose values it writes
                    // The tick can fire more than once while the form is open; unsubscribing first
                    // keeps a single handler on the second attribute.
                    written.Changed -= CancelAndAnswerYes;
                    written.Changed += CancelAndAnswerYes;
                    // OK starts the import, which raises Changed when it writes tags[1].
                    f.DialogResult = System.Windows.Forms.DialogResult.OK;
                });
                Click("button_SyncAllVariableToTypicalManager");
            }

            // All four tags, including the one written before the cancel, must still read M1 from
            // the store.
            tags.ForEach(t => t.Reload());
            Assert.All(tags, t => Assert.Equal("M1", t.ValueAsText));
            // No wait form may remain open once the cancel is answered.
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<TMWaitForm>());
        }

        /// <summary>
        /// With the pointer over the wait form, as a person's would be, clicks its Cancel on the wait form's thread and answers its question Yes there once it is open; the
        /// write that calls this goes on after the question has opened.
        /// </summary>
        private static void CancelAndAnswerYes(object sender, DevExpress.Xpo.ObjectChangeEventArgs e)
        {
            ((AttributeText)sender).Changed -= CancelAndAnswerYes;
            // Exactly one wait form must be open, otherwise Single throws.
            var wait = System.Windows.Forms.Application.OpenForms.OfType<TMWaitForm>().Single();
            var asked = new System.Threading.ManualResetEventSlim();
            using var pointer = Client.ClientKernel.PointerOver(wait);
            // BeginInvoke queues both delegates on the wait form's thread in order; if the cancel
            // click opens the modal question, its message loop runs the second delegate while the
            // question is open.
            wait.BeginInvoke(new Action(Client.SystemScreenTests.Field<DevExpress.XtraEditors.SimpleButton>(wait, "cancelButton").PerformClick));
            wait.BeginInvoke(new Action(() => System.Windows.Forms.Application.OpenForms.OfType<MessagesForm>().ToList().ForEach(f =>
            {
                // OK on the MessagesForm is the Yes answer to the cancel question; setting the
                // event releases the wait below.
                f.DialogResult = System.Windows.Forms.DialogResult.OK;
                asked.Set();
            })));
            // The writing thread blocks here until the question has been answered; the test fails
            // if that takes longer than 10000 ms.
            Assert.True(asked.Wait(10000));
        }
    }
}
