/*
 * Checks the tree roots that GetCogineerConfigurations builds for the active project. Template
 * builds a location named after a plugin, with a plugin setting of that name and a sub-location
 * holding a template. That template has a selection marked IsTemplateTypical whose typical is in
 * group Conveyor. Two such templates are made, and they differ only in the plugin name. The
 * project is committed and set on the data context, and then exactly one configuration is
 * expected.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The configurator tab's tree roots: the templates of the active project's configurator locations, their selections
    /// grouped by typical, each with its variables' values.
    /// </summary>
    public class CogineerConfigurationTests
    {
        [Fact]
        public void EachTemplateOfAConfiguratorLocationIsAConfigurationOfItsSelectionsByTypical()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var project = new Project(uow, new CompanyStandard(uow) { Name = "CS" }) { Name = "Line", ProjectId = "L-1" };
            TemplateElectrical Template(string plugin)
            {
                var location = new ElectricalLocation(uow) { Name = plugin };
                location.SetPluginModuleSetting(new PluginModuleSetting(uow) { Name = plugin });
                project.ElectricalLocations.Add(location);
                var sub = new ElectricalLocation(uow) { Name = "Sub" };
                location.SubLocations.Add(sub);
                var template = new TemplateElectrical(uow);
                sub.TemplateElectricals.Add(template);
                template.SelectionTypicalElectricals.Add(new SelectionTypicalElectrical(uow) { IsTemplateTypical = true, Typical = new TypicalElectrical(uow) { Group = "Conveyor" } });
                return template;
            }
            var motor = new TypicalElectrical(uow) { Name = "MOTOR" };
            motor.TypicalVariables.Add(new TypicalVariable(uow) { Name = "TAG", Default = "M1" });
            var cogineer = Template("Eplan Cogineer/eBuild");
            // The motor is selected twice and the valve once, so grouping by typical gives MOTOR
            // with two instances and VALVE with one.
            foreach (var typical in new[] { motor, motor, new TypicalElectrical(uow) { Name = "VALVE" } })
                cogineer.SelectionTypicalElectricals.Add(new SelectionTypicalElectrical(uow) { Typical = typical });
            // This template's plugin name is the other one, so the Single below shows it is not
            // turned into a configuration.
            Template("AutoCAD").SelectionTypicalElectricals.Add(new SelectionTypicalElectrical(uow) { Typical = motor });
            uow.CommitChanges();
            ((ProjectService2)ServiceLocator.Resolve<IProjectService>()).Services.DataContext.SetProject(project);

            var configuration = ServiceLocator.Get<IConfigurationProvider>().GetCogineerConfigurations().Single();

            // The configuration is named by the template typical's group, and that typical does
            // not appear among the names below.
            Assert.Equal("Conveyor", configuration.Typical);
            Assert.Equal(new[] { "MOTOR", "VALVE" }, configuration.ConfigurationTypicals.Select(t => t.Name));
            var motors = configuration.ConfigurationTypicals[0].TypicalInstances;
            Assert.Equal(2, motors.Count);
            // Each instance takes its variable's value from the default, M1.
            Assert.Equal(("TAG", "M1"), (motors[0].ConfigurationVariables.Single().Name, motors[0].ConfigurationVariables.Single().Value));
        }
    }
}
