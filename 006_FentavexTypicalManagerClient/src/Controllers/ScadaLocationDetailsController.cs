/*
 * Specializes the generic software-location details screen for SCADA. Its overrides give the base
 * controller SCADA templates, selections, location levels, project typical grid fields and the
 * templates tab page. When a tree node is picked, DoTreeListNodeChanged routes it to DoSetViewers.
 * DoSetViewers fills the typical text viewer and the template details panel from a selected SCADA
 * typical or a SCADA template, or clears both when there is nothing to show. Lookups go through
 * the services handed to the base constructor, and the SCADA display-field builder is kept here
 * for the project typicals fields.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Client.UserControls;
using Res = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class ScadaLocationDetailsController : SoftwareLocationDetailsController<ISelectionTypicalScada>, IScadaLocationDetailsController
    {
        private IProjectTypicalsScadaDisplayFieldsBuilder ProjectTypicalsScadaDisplayFieldsBuilder { get; }

        public ScadaLocationDetailsController(IAnalyticsManager analyticsManager, IAttributeController attributeController, ISoftwareLocationDetailsDisplayFieldsBuilder softwareLocationDetailsDisplayFieldsBuilder, IProjectTypicalsScadaDisplayFieldsBuilder projectTypicalsScadaDisplayFieldsBuilder, ILocationLevelProvider softwareLocationService, ITemplateProvider softwareService, IFilteredTemplateProvider templateService) :
            base(analyticsManager, attributeController, softwareLocationDetailsDisplayFieldsBuilder, softwareLocationService, softwareService, templateService)
        {
            // The SCADA-specific builder is checked with EnsureNotNull and stored here, while
            // every other dependency goes to the base constructor.
            ProjectTypicalsScadaDisplayFieldsBuilder = projectTypicalsScadaDisplayFieldsBuilder.EnsureNotNull(nameof(IProjectTypicalsScadaDisplayFieldsBuilder));
        }
        public override void DoSetViewers(IFentavexBase fentavexObject)
        {
            if (fentavexObject != null)
            {
                if (fentavexObject is ISelectionTypicalScada selectionTypicalScada)
                {
                    var typicalScada = selectionTypicalScada.TypicalScada;
                    // A selection is not a template, so the details panel is reset before the
                    // viewer shows the typical's text file under the typical's name.
                    SetTemplateDetails(null);
                    TypicalViewerUC.SetData(typicalScada.TypicalTextFile, typicalScada.Name, DataType.Text, string.Empty);
                }
                else if (fentavexObject is ITemplateScada template)
                {
                    // A template fills both the details panel and the viewer, which shows the text
                    // of the typical linked to the template.
                    SetTemplateDetails(template);
                    SetTemplateViewer(template);
                }
                else
                {
                    // Other non-null object types are rejected with the type name as the exception
                    // message rather than being ignored.
                    throw new NotSupportedException(fentavexObject.GetType().ToString());
                }
            }
            else
            {
                // With no object, the viewer is cleared if it exists and the details panel is
                // reset.
                TypicalViewerUC?.ClearData();
                SetTemplateDetails(null);
            }
        }
        /// <summary>
        /// Shows the text file of the typical linked to the template. If the template, its linked
        /// typical or the viewer control is missing, it clears the viewer instead, and does nothing
        /// when the viewer itself is null.
        /// </summary>
        private void SetTemplateViewer(ITemplateSoftware template)
        {
            if (template?.TemplateTypical != null && TypicalViewerUC != null)
            {
                TypicalViewerUC.SetData(template.TemplateTypical.TypicalSoftware.TypicalTextFile, template.TemplateTypical.Name, DataType.Text, string.Empty);
            }
            else
            {
                TypicalViewerUC?.ClearData();
            }
        }
        protected override IEnumerable<ITemplateSoftware> GetAllSoftwareTemplates()
        {
            // SCADA templates come from the filtered template provider with its flag argument set
            // to true.
            return TemplateService.GetScadaTemplatesFiltered(true);
        }
        protected override IEnumerable<ISelectionTypicalScada> GetAllTypicalsUnassignedLocation(string manufacturer)
        {
            return SoftwareService.FindScadaSelections(manufacturer);
        }
        protected override List<GridField> GetDisplayFieldsProjectTypicals() => ProjectTypicalsScadaDisplayFieldsBuilder.GetDisplayFieldsProjectTypicals();
        protected override object GetLocationLevels() => SoftwareLocationService.GetScadaLevels();
        /// <summary>
        /// Unlike GetAllTypicalsUnassignedLocation, which returns the manufacturer's SCADA
        /// selections as they are, this passes them through GetAllProjectTypicals first.
        /// </summary>
        protected override IEnumerable<ISelectionTypicalSoftware> GetProjectTypicalsDetailDataSource(string manufacturer) => SoftwareService.FindScadaSelections(manufacturer).GetAllProjectTypicals();
        protected override TabPage GetTabPageSoftwareTemplates() => new TabPage
        {
            Name = Res.Caption_ScadaTemplates,
            Control = GetSoftwareTemplateLibraryView()
        };

        protected override string AnalyticsCategory => "Scada Location";

        protected override string NoSelectedTypicalsWarning => Res.Warning_NoSelectedScadaTypicals;

        /// <summary>
        /// Reads global BusinessServices state to ask whether the active project has a SCADA
        /// location format, rather than using this controller's injected services.
        /// </summary>
        protected override bool IsActiveProjectPresent => BusinessServices.ProjectService.IsActiveProjectScadaLocationFormatPresent();
        protected override IEnumerable<ISelectionTypicalScada> DivideProjectTypicals(List<ISelectionTypicalScada> typicals, out string message, TypicalCountCallback progressHandler)
        {
            // Division is done by the location service, which returns the filtered typicals and
            // sets the out message; progress is reported through UpdateAutoDivideProgress.
            return SoftwareLocationService.FilterScadaTypicals(typicals, out message, UpdateAutoDivideProgress);
        }
        protected override void DoTreeListNodeChanged(object sender, IType nodeItem)
        {
            // Events without a sender or node item are ignored, so the viewers keep their current
            // content.
            if (sender == null || nodeItem == null)
            {
                return;
            }

            // Cases are tested in order and a location node clears the viewers. An
            // ISelectionTypicalSoftware node matches its case, but DoSetViewers only displays it
            // as an ISelectionTypicalScada or ITemplateScada and throws otherwise.
            switch (nodeItem)
            {
                case ScadaLocation _:
                    DoSetViewers(null);
                    break;
                case ISelectionTypicalSoftware selectionTypicalScada:
                    DoSetViewers(selectionTypicalScada);
                    break;
                case TemplateScada templateScada:
                    DoSetViewers(templateScada);
                    break;
                default:
                    throw new NotSupportedException(nodeItem.GetType().ToString());
            }
        }
        /// <summary>
        /// 取得這軟體對應的「所有」Library Template
        /// </summary>
        protected override IEnumerable<ITemplateSoftware> GetLibrarySoftwareTemplatesOfPlugin(string manufacturer)
        {
            // Returns the SCADA library templates that the software service finds for the given
            // manufacturer, through the private helper below.
            return GetLibraryScadaTemplatesOfPlugin(manufacturer);
        }

        private IEnumerable<ITemplateScada> GetLibraryScadaTemplatesOfPlugin(string manufacturer)
        {
            return SoftwareService.GetScadaTemplates(manufacturer);
        }

        /// <summary>
        /// 取得沒有 Plugin 可對應的所有 Library SW Template。
        /// </summary>
        protected override IEnumerable<ITemplateSoftware> GetSoftwareTemplatesWithoutPlugin()
        {
            // Returns the software service's GetAllScadaTemplates result, which takes no
            // manufacturer argument.
            return GetLibraryScadaTemplatesWithoutPlugin();
        }

        private IEnumerable<ITemplateSoftware> GetLibraryScadaTemplatesWithoutPlugin()
        {
            return SoftwareService.GetAllScadaTemplates();
        }
    }
}
