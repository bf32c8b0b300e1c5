/*
 * Specializes the generic software location details controller for logical typicals and templates.
 * Each override answers a base-class request (display fields, location levels, template lists,
 * unassigned or project typicals, auto-divide) by calling the logical variant of the injected
 * services. DoSetViewers decides what the typical viewer and the template details show for the
 * object selected in the tree: nothing for a location or null, the text file for a logical
 * selection typical, and the template plus its template typical's text for a logical template.
 * Objects of any other type raise NotSupportedException instead of being ignored.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System;
using Fentavex.TypicalManager.Client.UserControls;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
using Fentavex.TypicalManager.Services;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
  public class LogicalLocationDetailsController : SoftwareLocationDetailsController<ISelectionTypicalLogical>, ILogicalLocationDetailsController
  {
    private IProjectTypicalsLogicalDisplayFieldsBuilder ProjectTypicalsLogicalDisplayFieldsBuilder { get; }

    public LogicalLocationDetailsController(IAnalyticsManager analyticsManager, IAttributeController attributeController, ISoftwareLocationDetailsDisplayFieldsBuilder softwareLocationDetailsDisplayFieldsBuilder, IProjectTypicalsLogicalDisplayFieldsBuilder projectTypicalsDisplayFieldsBuilder, ILocationLevelProvider softwareLocationService, ITemplateProvider softwareService, IFilteredTemplateProvider templateService)
      : base(analyticsManager, attributeController, softwareLocationDetailsDisplayFieldsBuilder, softwareLocationService, softwareService, templateService)
    {
      // Kept in its own property because the base constructor call above does not take this
      // builder, and GetDisplayFieldsProjectTypicals reads it.
      ProjectTypicalsLogicalDisplayFieldsBuilder = Guard.RequireArgumentNotNull(projectTypicalsDisplayFieldsBuilder, nameof(IProjectTypicalsLogicalDisplayFieldsBuilder));
    }

    /// <summary>
    /// Get the logical project typical display fields.
    /// </summary>
    /// <returns>List of project typical fields</returns>
    protected override List<GridField> GetDisplayFieldsProjectTypicals()
    {
      return ProjectTypicalsLogicalDisplayFieldsBuilder.GetDisplayFieldsProjectTypicals();
    }

    /// <summary>
    /// Get all logical location levels
    /// </summary>
    /// <returns>Logical location levels</returns>
    protected override object GetLocationLevels()
    {
      return SoftwareLocationService.GetLogicalLevels();
    }

    protected override string AnalyticsCategory => "Logical Location";

    protected override string NoSelectedTypicalsWarning => Resources.GetString("Warning_NoSelectedLogicalTypicals");

    protected override bool IsActiveProjectPresent => BusinessServices.ProjectService.IsActiveProjectLogicalLocationFormatPresent();

    /// <summary>
    /// Get the project typicals for detail
    /// </summary>
    protected override IEnumerable<ISelectionTypicalSoftware> GetProjectTypicalsDetailDataSource(string manufacturer)
    {
      // Starts from the same FindLogicalSelections lookup as GetAllTypicalsUnassignedLocation,
      // then passes the result through ProjectTypicalLogicals() to get the project typicals for
      // the detail list.
      return SoftwareService.FindLogicalSelections(manufacturer).ProjectTypicalLogicals();
    }

    public override void DoSetViewers(IFentavexBase fentavexObject)
    {
      // Null means nothing is selected, so both the viewer and the template details are reset. The
      // null-conditional call leaves a viewer that does not exist untouched.
      if (fentavexObject == null)
      {
        TypicalViewerUC?.ClearData();
        SetTemplateDetails(null);

        return;
      }

      // Template details are reset first, so a previously selected template's details are not left
      // beside this typical's text.
      if (fentavexObject is ISelectionTypicalLogical logicalTypical)
      {
        var typical = logicalTypical.TypicalLogical;
        SetTemplateDetails(null);
        // The typical's text file is loaded as plain text, with its name as the caption.
        TypicalViewerUC.SetData(typical.TypicalTextFile, typical.Name, DataType.Text, string.Empty);

        return;
      }

      // A template fills both areas: its details, and the viewer with the text of its template
      // typical.
      if (fentavexObject is ITemplateLogical template)
      {
        SetTemplateDetails(template);
        SetTemplateViewer(template);

        return;
      }

      // Any other type is rejected with its type name, so new node kinds must be handled here
      // explicitly.
      throw new NotSupportedException(fentavexObject.GetType().ToString());
    }

    /// <summary>
    /// Accepts an ITemplateSoftware, so logical templates pass in directly. The text is shown only
    /// when the template has a template typical and the viewer exists. Otherwise the viewer is
    /// cleared, so a template without a typical never keeps the previous typical's text on screen.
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

    /// <summary>
    /// Get all logical templates
    /// </summary>
    /// <returns>Logical templates</returns>
    protected override IEnumerable<ITemplateSoftware> GetAllSoftwareTemplates()
    {
      return TemplateService.GetLogicalTemplatesFiltered(true);
    }

    /// <summary>
    /// Get all logical typicals that unassigned to an location
    /// </summary>
    /// <returns> List of logical typicals</returns>
    protected override IEnumerable<ISelectionTypicalLogical> GetAllTypicalsUnassignedLocation(string manufacturer)
    {
      return SoftwareService.FindLogicalSelections(manufacturer);
    }

    /// <summary>
    /// Get template tab page with logical templates
    /// </summary>
    /// <returns>Template Tab page</returns>
    protected override TabPage GetTabPageSoftwareTemplates()
    {
      return new TabPage()
      {
        Name = Resources.GetString("Caption_LogicalTemplates"),
        Control = GetSoftwareTemplateLibraryView()
      };
    }

    protected override IEnumerable<ISelectionTypicalLogical> DivideProjectTypicals(List<ISelectionTypicalLogical> typicals, out string message, TypicalCountCallback progressHandler)
    {
      // Auto-divide is delegated to FilterLogicalTypicals. It reports progress through
      // UpdateAutoDivideProgress and returns its user message through the out parameter.
      return SoftwareLocationService.FilterLogicalTypicals(typicals, out message, UpdateAutoDivideProgress);
    }

    /// <summary>
    /// Change event handler of the control center tree list
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="nodeItem">Node item</param>
    protected override void DoTreeListNodeChanged(object sender, IType nodeItem)
    {
      // Events that come without a sender or a node are ignored.
      if (sender == null || nodeItem == null)
      {
        return;
      }

      switch (nodeItem)
      {
        // Selecting a location node takes the null path of DoSetViewers, which clears the viewer
        // and the template details.
        case ILogicalLocation _:
          DoSetViewers(null);

          break;
        // The match is on the broader software typical interface. DoSetViewers shows the typical
        // only if it is an ISelectionTypicalLogical and throws NotSupportedException for any other
        // kind.
        case ISelectionTypicalSoftware typical:
          DoSetViewers(typical);
          break;
        case ITemplateLogical template:
          DoSetViewers(template);
          break;
        default:
          throw new NotSupportedException(nodeItem.GetType().ToString());
      }
    }

    /// <summary>
    /// The base asks for software templates. IEnumerable covariance lets the helper's logical
    /// template sequence be returned as ITemplateSoftware.
    /// </summary>
    protected override IEnumerable<ITemplateSoftware> GetLibrarySoftwareTemplatesOfPlugin(string manufacturer)
    {
      return GetLibraryLogicalTemplatesOfPlugin(manufacturer);
    }

    protected override IEnumerable<ITemplateSoftware> GetSoftwareTemplatesWithoutPlugin()
    {
      return GetLibraryLogicalTemplatesWithoutPlugin();
    }


    private IEnumerable<ITemplateLogical> GetLibraryLogicalTemplatesOfPlugin(string manufacturer)
    {
      // Only the logical templates of the given manufacturer are returned.
      return SoftwareService.GetLogicalTemplates(manufacturer);
    }

    private IEnumerable<ITemplateLogical> GetLibraryLogicalTemplatesWithoutPlugin()
    {
       // Logical templates of every manufacturer are returned, with no plugin filter.
       return SoftwareService.GetAllLogicalTemplates();
    }
  }
}
