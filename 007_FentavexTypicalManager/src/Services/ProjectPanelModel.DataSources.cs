/*
 * Supplies the dashboards' rows. A data source name is matched to its configuration scope, and
 * each chosen project gives the objects of that scope, concatenated into one list. The projects
 * are either the active one only or all projects of the unit of work. ScopeRows maps each scope to
 * a walk through the project's products, modules, panels and their attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The dashboards' data: per configuration scope the project objects it names.
    /// </summary>
    internal sealed partial class ProjectPanelModel
    {
        public XPCollection<Dashboard> GetUserDashboards() => GetDashboards();

        /// <summary>
        /// A name that no scope has gives no rows.
        /// </summary>
        public object GetDashboardDataSource(string dataSourceName, bool onlyActiveProjectData)
        {
            // The active project is wrapped in a one-element list and dropped when it is not a
            // Project, so having no active project gives no rows. Otherwise all projects are
            // loaded from the unit of work.
            var projects = onlyActiveProjectData
                ? new[] { serviceContainer.DataContext.Project as Project }.Where(p => p != null).ToList()
                : new XPCollection<Project>(UnitOfWork, true).ToList();
            // The cast to a nullable scope makes FirstOrDefault give null when no scope has the
            // name, instead of the enum's default value, which would select a real scope's rows.
            // When several scopes share a name, the first in the map wins.
            var scope = GetConfigurationScopeMap().Where(s => s.Value.DataSourceName == dataSourceName).Select(s => (ConfigurationScope?)s.Key).FirstOrDefault();
            // Rows of all projects are concatenated in project order.
            return scope == null ? new List<object>() : projects.SelectMany(p => ScopeRows(p, scope.Value)).ToList();
        }

        /// <summary>
        /// Module scopes filter project.Modules by module type, and typical scopes then flatten
        /// that type's typical selections. Each attribute scope and its values counterpart return
        /// the same attribute rows. Any scope not listed falls to the project's own attributes.
        /// </summary>
        private static IEnumerable<object> ScopeRows(Project project, ConfigurationScope scope)
        {
            switch (scope)
            {
                case ConfigurationScope.ProjectProduct: return project.ProjectProducts;
                case ConfigurationScope.ProjectIo: return project.IoUnitBases;
                case ConfigurationScope.ProjectProductInterfaces: return project.Products.SelectMany(p => p.SelectionProductInterfaces);
                // Interface attributes sit two levels down: each product's selection interfaces,
                // then their attributes.
                case ConfigurationScope.InterfaceAttributes: return project.Products.SelectMany(p => p.SelectionProductInterfaces).SelectMany(i => i.SelectionProductInterfaceAttributes);
                case ConfigurationScope.ProjectModuleLogical: return project.Modules.OfType<ModuleLogical>();
                case ConfigurationScope.ProjectModuleScada: return project.Modules.OfType<ModuleScada>();
                case ConfigurationScope.ProjectModuleDocument: return project.Modules.OfType<ModuleDocument>();
                case ConfigurationScope.ProjectModuleElectrical: return project.Modules.OfType<ModuleElectrical>();
                case ConfigurationScope.ProjectTypicalLogical: return project.Modules.OfType<ModuleLogical>().SelectMany(m => m.SelectionTypicalLogicals);
                case ConfigurationScope.ProjectTypicalScada: return project.Modules.OfType<ModuleScada>().SelectMany(m => m.SelectionTypicalSoftwares);
                case ConfigurationScope.ProjectTypicalDocument: return project.Modules.OfType<ModuleDocument>().SelectMany(m => m.SelectionTypicalDocuments);
                case ConfigurationScope.ProjectTypicalElectrical: return project.Modules.OfType<ModuleElectrical>().SelectMany(m => m.SelectionTypicalElectricals);
                case ConfigurationScope.ProjectAttributesModuleLogical:
                case ConfigurationScope.ProjectAttributesValuesModuleLogical: return project.Modules.OfType<ModuleLogical>().SelectMany(m => m.Attributes);
                case ConfigurationScope.ProjectAttributesModuleScada:
                case ConfigurationScope.ProjectAttributesValuesModuleScada: return project.Modules.OfType<ModuleScada>().SelectMany(m => m.Attributes);
                case ConfigurationScope.ProjectAttributesModuleDocument:
                case ConfigurationScope.ProjectAttributesValuesModuleDocument: return project.Modules.OfType<ModuleDocument>().SelectMany(m => m.Attributes);
                case ConfigurationScope.ProjectAttributesModuleElectrical:
                case ConfigurationScope.ProjectAttributesValuesModuleElectrical: return project.Modules.OfType<ModuleElectrical>().SelectMany(m => m.Attributes);
                case ConfigurationScope.ProjectAttributesModuleIo:
                case ConfigurationScope.ProjectAttributesValuesModuleIo: return project.Modules.OfType<ModuleIo>().SelectMany(m => m.Attributes);
                case ConfigurationScope.ProjectAttributesProduct:
                case ConfigurationScope.ProjectAttributesValuesProduct: return project.Products.SelectMany(p => p.Attributes);
                case ConfigurationScope.ProjectAttributesPanel:
                case ConfigurationScope.ProjectAttributesValuesPanel: return project.Panels.SelectMany(p => p.Attributes);
                default: return project.Attributes;
            }
        }
    }
}
