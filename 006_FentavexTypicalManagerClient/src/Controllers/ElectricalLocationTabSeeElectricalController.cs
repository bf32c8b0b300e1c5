/*
 * Configures the shared electrical location tab controller for SEE Electrical output. The
 * constructor passes the SeeElectrical function key and the shared services to the base class and
 * keeps the generator. The overrides give the manufacturer label, the tree view type, the template
 * source and the remembered output path. Generation forwards the tree collection, the selection
 * flag and the selected path to the generator, and returns whatever string it produces.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Enums;
using static Fentavex.TypicalManager.Client.Properties.Strings;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Controllers
{
	internal partial class ElectricalLocationTabSeeElectricalController : ElectricalLocationTabBaseController, IElectricalLocationTabSeeElectricalController
	{
		public ElectricalLocationTabSeeElectricalController(
			IElectricalLocationDisplayFieldsBuilder electricalLocationDisplayFieldsBuilder,
			IAttributeController attributeController,
			IElectricalService electricalService,
			Lazy<IElectricalLocationGenerateController> electricalLocationGenerateController,
			Lazy<ITreeViewService> treeViewService,
			Lazy<IAnalyticsManager> analyticsManager,
			IElectricalGeneratorSeeElectrical electricalGeneratorSeeElectrical) : base(
			TmFunctions.Project_ElectricalLocation_SeeElectrical,
			electricalLocationDisplayFieldsBuilder,
			attributeController,
			electricalService,
			electricalLocationGenerateController,
			treeViewService,
			analyticsManager)
		{
			// Throwing on a null generator here keeps the stored field usable without checks when
			// generation runs.
			fElectricalGeneratorSeeElectrical = electricalGeneratorSeeElectrical ?? throw new ArgumentNullException(nameof(IElectricalGeneratorSeeElectrical));
		}

		protected override string Manufacturer => "SEE Electrical";

		public override TreeViewTypes TreeViewTypes => TreeViewTypes.ElectricalSeeElectrical;

		protected override IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfPlugin() => ElectricalService.GetLibraryElectricalTemplatesOfSeeElectricalGenerator();

		/// <summary>
		/// This key must stay identical to the one in SetGeneratePopupOutputPath; the popup reads
		/// back only a path stored under exactly this string.
		/// </summary>
		protected override string GetGeneratePopupOutputPath() => BusinessServices.UserSetting.GetUserSetting("SelectedSeeElectricalGenerateOutputPaht");

		protected override void SetGeneratePopupOutputPath(string path) => BusinessServices.UserSetting.SetUserSetting("SelectedSeeElectricalGenerateOutputPaht", path);

		protected override string GenerateElectricalStructure(bool generateSelection, string selectedPath, IList<IEntityBase> collection)
		{
			// Note the reordering: the collection goes first, then generateSelection, then
			// selectedPath.
			return fElectricalGeneratorSeeElectrical.SaveElectricalStructureFromMsTreeView(collection, generateSelection, selectedPath);
		}
	}
}
