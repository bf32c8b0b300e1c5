/*
 * Stores and reads project configuration calculations. It creates a default configuration for a
 * project and builds an IInstanceItemConfiguration. It saves that configuration while reporting to
 * an IGuiProgressProcessor, and returns the saved calculation. It reads back a calculation, its
 * items, its team action and its logs by calculation Guid, and deletes a project's configurations.
 * GetDatabaseDateTimeDiff returns a TimeSpan, the same type that CreateInstanceItemConfiguration
 * and both AddLog methods take as dateTimeDiff.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using System;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IDatProjectConfigurationService  
    {
        void CreateDefaultConfiguration(int projectId);
        IProjectConfigurationCalculation SaveConfiguration(IInstanceItemConfiguration configuration, IGuiProgressProcessor processor, int calculationTime);
        void DeleteConfigurations(int projectId);
        IProjectConfigurationCalculation GetProjectConfiguration(int projectId);
        TeamWorkConfigurationAction GetCalculationTeamAction(Guid projectConfigurationCalculationId);
        List<ProjectConfigurationCalculationItemDto> GetCalculationItems(Guid projectConfigurationCalculationId);
        CalculationLog GetLogs(Guid configurationCalculationId, int maxLength);
        IInstanceItemConfiguration CreateInstanceItemConfiguration(Guid? previousCalculationId, string userName, int projectId, Guid? languageGlobalId, bool attributesAreConfigurable, TimeSpan dateTimeDiff);
        TimeSpan GetDatabaseDateTimeDiff();
        void AddLogOfProject(Guid configurationCalculationId, int projectId, List<CalculationImpactLog> logList, TimeSpan dateTimeDiff);
        void AddLogOfLibrary(Guid companyStandardGlobalId, List<CalculationImpactLog> logList, TimeSpan dateTimeDiff);
    }
}
