/*
 * Configures the shared electrical location tab controller for Eplan P8 EEC-One output. The
 * constructor hands the EplanP8 function key and the shared services to the base class, and keeps
 * the generator for later use. The overrides supply the manufacturer label, the tree view type,
 * the template list and the stored output path. Generation passes the tree collection, the
 * selection flag and the chosen path to that generator, and returns its string result.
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
	internal partial class ElectricalLocationTabEplanEecOneController : ElectricalLocationTabBaseController, IElectricalLocationTabEplanEecOneController
	{
		public ElectricalLocationTabEplanEecOneController(
			IElectricalLocationDisplayFieldsBuilder electricalLocationDisplayFieldsBuilder,
			IAttributeController attributeController,
			IElectricalService electricalService,
			Lazy<IElectricalLocationGenerateController> electricalLocationGenerateController,
			Lazy<ITreeViewService> treeViewService,
			Lazy<IAnalyticsManager> analyticsManager,
			IElectricalGeneratorEplanP8EecOne electricalGeneratorEplanP8EecOne) : base(
			TmFunctions.Project_ElectricalLocation_EplanP8,
			electricalLocationDisplayFieldsBuilder,
			attributeController,
			electricalService,
			electricalLocationGenerateController,
			treeViewService,
			analyticsManager)
		{
			// A null generator fails here at construction, so GenerateElectricalStructure can call
			// the field without a null check.
			fElectricalGeneratorEplanP8EecOne = electricalGeneratorEplanP8EecOne ?? throw new ArgumentNullException(nameof(IElectricalGeneratorEplanP8EecOne));
		}

		protected override string Manufacturer => "Eplan P8 - EEC-One";

		public override TreeViewTypes TreeViewTypes => TreeViewTypes.ElectricalEplanEecOne;

		protected override IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfPlugin() => ElectricalService.GetLibraryElectricalTemplatesOfEplanEecOneGenerator();

		/// <summary>
		/// The getter and the setter use the same user-setting key, so a path chosen in the
		/// generate popup is offered again next time; changing one key without the other loses
		/// that.
		/// </summary>
		protected override string GetGeneratePopupOutputPath() => BusinessServices.UserSetting.GetUserSetting("SelectedEplanEecOneGenerateOutputPath");

		protected override void SetGeneratePopupOutputPath(string path) => BusinessServices.UserSetting.SetUserSetting("SelectedEplanEecOneGenerateOutputPath", path);

		protected override string GenerateElectricalStructure(bool generateSelection, string selectedPath, IList<IEntityBase> collection)
		{
			// The generator takes the collection first, then the selection flag, then the path,
			// which is a different order from this override's parameters.
			return fElectricalGeneratorEplanP8EecOne.SaveElectricalStructureFromMsTreeView(collection, generateSelection, selectedPath);
		}
	}
}
