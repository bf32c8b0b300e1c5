/*
 * Drives a team calculation for a project. It covers beginning, cancelling, resetting and
 * finishing a run, processing instance items with a progress processor, logging impacts, and
 * reading per-typical calculation logs. Slots are chosen by company standard id, while the active
 * slot is exposed as a Guid. Changes are published both through the settable
 * OnCalculationStateChanged handler and through the ActivityChanged and MenuItemsChanged events.
 * Being internal, it is usable only inside its own assembly.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services
{
internal interface ITeamCalculationController
	{
	EventHandler<GuiTeamCalculationChange> OnCalculationStateChanged { get; set; }
	void BeginCalculation();
	void CancelCalculation();
	void ApplyMenuItem(MenuItemType menuItemType);
	void SetActivityStatus(TeamActivityStatus status);
	void ResetCalculation();
	bool IsCalculated(int companyStandardId);
	/// <summary>
	/// Accepts a null id, unlike SelectSlot, which always needs one.
	/// </summary>
	void SetOptionalSlot(int? companyStandardId);
	void SelectSlot(int companyStandardId);
	IProjectConfigurationRepository GetConfigurationRepository();
	void ProcessInstanceItems(IInstanceItemConfiguration item,IGuiProgressProcessor progressProcessor,int saveCalculationItemsWithTSBlockSize);
	void FinishCalculation();
	void SelectProject(int projectId);
	void LogImpacts(List<CalculationImpactLog> impactLogs);
	void LogImpactsForCompany(List<CalculationImpactLog> impactLogs,ICompanyStandard companyStandard);
	void ClearCalculationLogs();
	void RefreshCalculationState();
	CalculationLog GetCalculationLog(int typicalId);
	void SetUseCache(bool useSpecialized);
	TeamActivityDto GetActivitySnapshot();
	bool IsRecalculating { get; }
	bool IsDirty { get; }
	bool IsLocked { get; }
	TimeSpan CalculationDuration { get; }
	Guid? ActiveSlotId { get; }
	bool UseConfigurationForIsSelected { get; }
	/// <summary>
	/// Items are grouped by slot Guid in hash sets, so each item appears at most once per slot.
	/// </summary>
	Dictionary<Guid,HashSet<ProjectConfigurationCalculationItemDto>> ItemsBySlot { get; }
	Dictionary<Guid,HashSet<Guid>> ItemIdsBySlot { get; }
	/// <summary>
	/// Two Guid keys lead to a set of ids. PreviousItemIdsByGroupAndSlot has the same shape, so
	/// current and previous sets can be compared key by key.
	/// </summary>
	Dictionary<Guid,Dictionary<Guid,HashSet<Guid>>> ItemIdsByGroupAndSlot { get; }
	Dictionary<Guid,Dictionary<Guid,HashSet<Guid>>> PreviousItemIdsByGroupAndSlot { get; }
	Guid ConfigurationId { get; }
	event EventHandler<TeamActivityDto> ActivityChanged;
	event EventHandler<IEnumerable<TeamWorkMenuItemDto>> MenuItemsChanged;
	}
}
