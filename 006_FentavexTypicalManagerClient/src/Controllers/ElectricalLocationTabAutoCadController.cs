/*
 * Specialises the electrical location tab for AutoCAD. The base controller supplies the shared tab
 * behaviour, and this class fills in the manufacturer name, the tree view type, the library
 * templates to offer, the user setting that remembers the output folder for generation, and the
 * generation step itself. That step hands the entities to the AutoCAD generator, which writes DXF
 * files. The generator is the only dependency kept here; the other dependencies go to the base
 * constructor along with the AutoCAD function identifier.
 */
using System;
using System.Collections.Generic;
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Windows.Forms;
    using BusinessLayer.BusinessObjects;
    using Common.UI.Enums;
    using Interface.BusinessLayer.Basic;
    using Interface.BusinessLayer.BusinessObject;
    using Interfaces;
    using Utils;

    /// <summary>
    /// Controller for the <see cref="ElectricalLocationTabAutoCad" />.
    /// </summary>
    internal partial class ElectricalLocationTabAutoCadController : ElectricalLocationTabBaseController, IElectricalLocationTabAutoCadController
    {
        #region Properties

        /// <see cref="ElectricalLocationTabBaseController.Manufacturer"/>
        protected override string Manufacturer => "AutoCAD";

        /// <see cref="BaseController.TreeViewTypes"/>
        public override TreeViewTypes TreeViewTypes => TreeViewTypes.ProjectElectricalLocationAutoCad;

        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectricalLocationTabAutoCadController" /> class.
        /// </summary>
        /// <param name="electricalLocationDisplayFieldsBuilder">The electrical location display fields builder.</param>
        /// <param name="attributeController">The attribute controller.</param>
        /// <param name="electricalService">The electrical service.</param>
        /// <param name="electricalLocationGenerateController">The electrical location generate controller.</param>
        /// <param name="treeViewService">The tree view service.</param>
        /// <param name="analyticsManager">The analytics manager.</param>
        /// <param name="electricalGeneratorAutoCad">The electrical generator autoCad.</param>
        /// <exception cref="ArgumentNullException">
        /// electricalLocationDisplayFieldsBuilder
        /// or
        /// attributeController
        /// or
        /// electricalService
        /// or
        /// electricalLocationGenerateController
        /// or
        /// treeViewService
        /// or
        /// analyticsManager
        /// or.
        /// </exception>
        public ElectricalLocationTabAutoCadController(IElectricalLocationDisplayFieldsBuilder electricalLocationDisplayFieldsBuilder,
                                                   IAttributeController attributeController,
                                                   IElectricalService electricalService,
                                                   Lazy<IElectricalLocationGenerateController> electricalLocationGenerateController,
                                                   Lazy<ITreeViewService> treeViewService,
                                                   Lazy<IAnalyticsManager> analyticsManager,
                                                   IElectricalGeneratorAutoCad electricalGeneratorAutoCad)
                : base(TmFunctions.Project_ElectricalLocation_AutoCad, electricalLocationDisplayFieldsBuilder, attributeController, electricalService,
                        electricalLocationGenerateController, treeViewService, analyticsManager)
        {
            // The generator goes through the assertion helper before it is stored, and it is the
            // one dependency this subclass keeps for itself.
            fElectricalGeneratorAutoCad =
                    electricalGeneratorAutoCad.AssertConstructorParameter(nameof(electricalGeneratorAutoCad));
        }

        #endregion

        /// <summary>
        /// Limits the template library offered on this tab to the AutoCAD electrical templates.
        /// </summary>
        protected override IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfPlugin()
        {
            return ElectricalService.GetTemplateElectricalAutoCad();
        }

        protected override string GetGeneratePopupOutputPath()
        {
            // The getter and the setter below share one user setting key, so the folder chosen for
            // an AutoCAD generation is offered again next time. Changing the key in only one of
            // them would lose the remembered folder.
            return BusinessServices.UserSetting.GetUserSetting("SelectedAutoCadElectricalGenerateOutputPath");
        }

        protected override void SetGeneratePopupOutputPath(string path)
        {
            // Stores the chosen folder under the same key the getter reads.
            BusinessServices.UserSetting.SetUserSetting("SelectedAutoCadElectricalGenerateOutputPath", path);
        }

        protected override string GenerateElectricalStructure(bool generateSelection, string selectedPath, IList<IEntityBase> collection)
        {
            // Passes the entities, the selection flag and the chosen folder straight to the DXF
            // generator, and returns its string result to the base class unchanged.
            return fElectricalGeneratorAutoCad.CreateDxfFiles(collection, generateSelection, selectedPath);
        }
    }
}
