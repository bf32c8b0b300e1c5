/*
 * Drives the logical location tab of the software location view for one manufacturer. It fixes the
 * permission, tree type, form tag, display fields and node icons, and handles drag and drop of
 * location levels, logical locations, logical templates and logical selection typicals.
 * OnAcceptSources decides from the drop target and the first source whether a drop is allowed.
 * OnLinkSources sends the drop to one link method per source kind, and each passes an owner and a
 * sequence number derived from the drop position to the Linker. A dropped location level opens a
 * multiply dialog inside an isolated unit of work, and its set-values handler adds or removes
 * copies using state stored in inherited fields before the dialog opens. A new template opens a
 * validation dialog the same way; other paths save directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraTreeList;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Services;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Logical variant of the software location tab controller; the constructor passes every
    /// dependency to the base unchanged, and the overrides below bind it to the logical PLC/DCS
    /// module, permission, tree type and form.
    /// </summary>
    public class LogicalLocationTabManufacturerController : SoftwareLocationTabManufacturerController, ILogicalLocationTabManufacturerController
    {
        #region Constructor

        public LogicalLocationTabManufacturerController(string manufacturer,
                                                        ISoftwareLocationTabManufacturerDisplayFieldsBuilder softwareLocationTabManufacturerDisplayFieldsBuilder,
                                                        Lazy<ILocationLevelProvider> softwareLocationService,
                                                        ITemplateProvider softwareService,
                                                        ITreeViewService treeViewService)
            : base(manufacturer, softwareLocationTabManufacturerDisplayFieldsBuilder, softwareLocationService, softwareService, treeViewService)
        {
        }

        #endregion Constructor

        #region Overrides

        protected override ModulePermission ModulePermissions
        {
            get { return ModulePermission.Logical_plc_dcs; }
        }

        protected override Interface.Enum.UserPermission UserPermission
        {
            get { return Interface.Enum.UserPermission.LogicalLocationSoftware; }
        }

        protected override Common.UI.Enums.TreeViewTypes TreeViewType
        {
            get { return Common.UI.Enums.TreeViewTypes.LogicalLocationSoftware; }
        }

        /// <summary>
        /// The builder is asked without arguments, so the grid fields do not depend on the
        /// manufacturer or on the project.
        /// </summary>
        protected override List<GridField> GetDisplayFields()
        {
            return SoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFields();
        }

        protected override int SoftwareLocationFormTag
        {
            get { return (int)TmForms.LogicalLocationForm; }
        }

        /// <summary>
        /// The tree collection is filtered by this controller's manufacturer as well as by tree
        /// type and project.
        /// </summary>
        protected override Common.UI.Interfaces.TreeView.ITreeViewCollection GetTreeViewCollection(IProject project)
        {
            return TreeViewService.GetTreeViewCollection(TreeViewType, project, Manufacturer);
        }

        /// <summary>
        /// The TypeDisp text is checked first, so a node whose display type matches one of the two
        /// strings gets that icon before its node data is looked at. Any other logical location
        /// uses its level name as the image key. Nodes matching none of the cases keep whatever
        /// image key they already had.
        /// </summary>
        protected override void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (e.Node.GetValue("TypeDisp")?.ToString() == "Selection Typical Logical")
                e.ImageKey = "Selection Typical Logical";
            else if (e.Node.GetValue("TypeDisp")?.ToString() == "Template logical")
                e.ImageKey = "Template logical";
            else if (((TreeListNodeEventArgs)e).NodeData is ILogicalLocation softwareLocation)
                e.ImageKey = softwareLocation.Level.ToString();
        }

        /// <summary>
        /// Only the first source decides which rule applies; the full list is still passed to
        /// Linker.Accepts. A null list fails Check.NotNull, while an empty list or a null first
        /// item is simply refused.
        /// </summary>
        protected override bool OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            Check.NotNull(sources, nameof(sources));
            if (sources.Count == 0 || sources[0] == null)
                return false;

            switch (target)
            {
                // A drop on empty space accepts only location-level sources, and the project acts
                // as their owner.
                case null:
                    if (IsLocationLevel(sources[0]))
                        return BusinessServices.Linker.Accepts(Project, sources);

                    return false;
                case LogicalLocation logicalLocation:
                    if (IsLocationLevel(sources[0]))
                    {
                        // Before and After make the source a sibling, so the parent from GetOwner
                        // is checked; any other position checks the target itself as the new
                        // parent.
                        ILinkedOwner owner = dragInsertPosition == DragInsertPosition.After || dragInsertPosition == DragInsertPosition.Before ?
                            ((SoftwareLocation)logicalLocation).GetOwner() : logicalLocation;

                        return BusinessServices.Linker.Accepts(owner, sources);
                    }

                    LogicalLocation targetLogical = logicalLocation;
                    switch (sources[0])
                    {
                        case TemplateLogical sourceTemplateLogical:
                            // A template dropped beside a logical location goes to that location's
                            // TopLocation; otherwise it goes into the location itself. A single
                            // template that already belongs to that owner is accepted without
                            // asking the Linker, so reordering inside one location is always
                            // allowed.
                            var targetSoftware = dragInsertPosition == DragInsertPosition.After || dragInsertPosition == DragInsertPosition.Before ?
                                                 ((SoftwareLocation)targetLogical).TopLocation : targetLogical;
                            if (sources.Count == 1 && sourceTemplateLogical.SoftwareLocation != null && sourceTemplateLogical.SoftwareLocation.Equals(targetSoftware))
                                return true;
                            else
                                return BusinessServices.Linker.Accepts(targetSoftware, sources);
                        default:
                            return false;
                    }
                case TemplateLogical templateLogical:
                    // Selection typicals dropped on a template are checked with the template
                    // itself as owner.
                    if (sources[0] is ISelectionTypicalLogical)
                        return BusinessServices.Linker.Accepts(templateLogical, sources);

                    var targetTemplate = templateLogical;
                    switch (sources[0])
                    {
                        case TemplateLogical sourceTemplateLogical:
                            // Dropping a template onto itself is refused.
                            if (sources[0] as TemplateLogical == targetTemplate)
                                return false;

                            // A template dropped on another template joins the target's software
                            // location, with the same single-item shortcut as above.
                            var targetSoftware = targetTemplate.SoftwareLocation;
                            if (sources.Count == 1 && sourceTemplateLogical.SoftwareLocation != null && sourceTemplateLogical.SoftwareLocation.Equals(targetSoftware))
                                return true;
                            else
                                return BusinessServices.Linker.Accepts(targetTemplate.SoftwareLocation, sources);
                        default:
                            return false;
                    }
                // A selection typical dropped on another selection typical is checked against the
                // target's template, and dropping one onto itself is refused.
                case ISelectionTypicalSoftware selectionTypicalLogical:
                    if (sources[0] is ISelectionTypicalSoftware selectionTypical)
                        return selectionTypicalLogical != selectionTypical && BusinessServices.Linker.Accepts(selectionTypicalLogical.TemplateSoftware, sources);
                    // Leaving the switch here lands on the final refusal below.
                    break;
            }

            return false;
        }

        protected override IList<ILinked> OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            Check.NotNull(sources, "no sources to link");

            // The target is also stored in a field, because the multiply dialog's set-values
            // handler links further copies to the same target later.
            IFentavexBase targetLocationLevel = fTargetLocationLevel = target as IFentavexBase;

            try
            {
                // An empty source list makes sources[0] throw here; the catch reports it and an
                // empty list is returned. DoAfterLinkSources runs in every case through the
                // finally block.
                if (IsLocationLevel(sources[0]))
                {
                    // A new logical location level first gets this manufacturer's plugin module
                    // setting, then goes through the multiply dialog. Existing logical locations
                    // are linked one by one instead.
                    if (sources[0] is LocationLevelLogical locationLevelLogical)
                    {
                        locationLevelLogical.PluginModuleSetting = BusinessServices.PluginModuleSetting.Get(Manufacturer, ModulePermission.Logical_plc_dcs);
                        return LinkLocationLevel(locationLevelLogical, targetLocationLevel, dragInsertPosition);
                    }

                    return LinkCollection(sources, targetLocationLevel, dragInsertPosition);
                }
                else
                {
                    switch (sources[0])
                    {
                        case TemplateLogical _:
                            // Only TemplateLogical items are passed on; sources of any other type
                            // in the list are dropped by OfType.
                            return LinkTemplateLogical(sources.OfType<TemplateLogical>().ToList(), targetLocationLevel, dragInsertPosition).OfType<ILinked>().ToList();
                        case ISelectionTypicalLogical _:
                            // Any other first source leaves the switch, and an empty list is
                            // returned after the finally block.
                            return LinkTypicalLogical(sources, targetLocationLevel, dragInsertPosition);
                    }
                }
            }
            catch (Exception exception)
            {
                TmExceptionHandler.ManageException(exception);
            }
            finally
            {
                DoAfterLinkSources();
            }

            return new List<ILinked>();
        }

        private IList<ILinked> LinkTypicalLogical(IList<ILinked> sources, IFentavexBase target, DragInsertPosition dragInsertPosition)
        {
            IList<ILinked> result = null;
            var typicalLogicalSelection = sources[0] as ISelectionTypicalLogical;
            // showForms is true unless the first source already has a TemplateSoftware. In that
            // case the typical was not yet placed, so the newly created typicals are recorded
            // afterwards.
            bool showForms = !(sources[0] != null && typicalLogicalSelection != null && typicalLogicalSelection.TemplateSoftware != null);

            switch (target)
            {
                case TemplateLogical templateLogical:
                    // Typicals dropped on a template are linked into it at position 0.
                    result = BusinessServices.Linker.Link(templateLogical, sources, 0);
                    break;
                case ISelectionTypicalSoftware selectionTypicalLogical:
                    if (sources.Count > 0)
                    {
                        // Sibling insertion: for a target at sequence 3, Before inserts at 3 and
                        // After or AsChildNode inserts at 4.
                        int sequenceNumber = dragInsertPosition == DragInsertPosition.Before ? selectionTypicalLogical.SequenceNumber : selectionTypicalLogical.SequenceNumber + 1;
                        result = BusinessServices.Linker.Link(selectionTypicalLogical.TemplateSoftware, sources, sequenceNumber);
                    }
                    break;
            }
            // The save happens before the added typicals are recorded, so they are already
            // persisted at that point.
            DoSaveAll();

            if (showForms)
            {
                AddTypicalToTheAddedTypicalCollection(result.OfType<ISelectionTypicalSoftware>().ToList());
                DoAfterLinkSources();
            }

            return result;
        }

        /// <summary>
        /// Only the first source is checked. A template without a software location is linked
        /// inside an isolated unit of work, then shown in a validation grid where its template type
        /// can be set. OK commits those changes and cancel discards them. Templates that already
        /// have a location are relinked and saved at once.
        /// </summary>
        private EntityCollection<TemplateLogical> LinkTemplateLogical(List<TemplateLogical> sources, IFentavexBase target, DragInsertPosition dragInsertPosition)
        {
            EntityCollection<TemplateLogical> result;
            TemplateSoftware colSource = sources[0];
            if (colSource != null && colSource.SoftwareLocation == null)
            {
                using (var isolatedUnitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork())
                {
                    // Nested copies keep every edit made in the dialog out of the main session
                    // until commit.
                    var isolatedTarget = isolatedUnitOfWork.GetNestedObject<IFentavexBase>(target);
                    var isolatedSources = sources.Select(source => isolatedUnitOfWork.GetNestedObject(source)).ToList();
                    result = TemplatesLogicalToLink(isolatedSources, isolatedTarget, dragInsertPosition);
                    var caption = Resources.Gridheader_LogicalTemplate;
                    var fieldCaption = Resources.Gridheader_LogicalTemplateType;
                    // A null criteria loads every TemplateTypeLogical in the isolated unit of work
                    // as the choice list for the type column.
                    var fields = SoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldCollectionValidation(caption, fieldCaption, new XPCollection<TemplateTypeLogical>(isolatedUnitOfWork, (DevExpress.Data.Filtering.CriteriaOperator)null));
                    using (var validateForm = new CollectionValidateForm(TmForms.LinkTemplateLogicalForm))
                    {
                        validateForm.BaseGridUC.GridController.Configure(result, fields);
                        // The column-error handler lets the form flag invalid template type values
                        // in the grid.
                        validateForm.DoGetColumnError += TemplateType_DoGetColumnError;
                        if (validateForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            BusinessServices.Data.CommitIsolatedChanges(true);
                        else
                            BusinessServices.Data.CancelIsolatedChanges();
                    }
                }
            }
            else
            {
                result = TemplatesLogicalToLink(sources, target, dragInsertPosition);
                DoSaveAll();
            }

            return result;
        }

        private List<ILinked> LinkLocationLevel(ILinked source, IFentavexBase target, DragInsertPosition dragInsertPosition)
        {
            // The isolated unit of work is also kept in a field, so copies the handler adds later
            // belong to the same unit of work and are committed or cancelled together.
            using (var isolatedUnitOfWork = fIsolatedUnitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork())
            {
                var logicalLocation = LinkLogicalLocation(source, target, dragInsertPosition, isolatedUnitOfWork);

                // LinkLogicalLocation returns null when the target is neither a logical location
                // nor a template, and then nothing is linked.
                if (logicalLocation == null)
                {
                    return new List<ILinked>();
                }

                var locationLevelSoftware = (LocationLevelBase)source;
                // The first location is named after the dragged level, and the level is stored so
                // the set-values handler can name the copies after it.
                logicalLocation.Name = locationLevelSoftware.Level.ToString();
                fDraggedLocationLevelBase = locationLevelSoftware;
                if (MultiplyLogicalLocations(logicalLocation, out var softwareLocationCollection, dragInsertPosition))
                {
                    BusinessServices.Data.CommitIsolatedChanges(true);

                    // The form's collection is the same list the handler grows or shrinks, so it
                    // holds every location created in the dialog.
                    return (softwareLocationCollection as List<LogicalLocation>).OfType<ILinked>().ToList();
                }
                else
                    BusinessServices.Data.CancelIsolatedChanges();
            }

            return new List<ILinked>();
        }

        private List<ILinked> LinkCollection(IEnumerable<ILinked> sources, IFentavexBase target, DragInsertPosition dragInsertPosition)
        {
            // Each source is linked to the same target and position. Null results are dropped by
            // OfType, and a single save follows.
            var result = sources.Select(item => LinkLogicalLocation(item, target, dragInsertPosition)).OfType<ILinked>().ToList();
            DoSaveAll();

            return result;
        }

        private bool MultiplyLogicalLocations(ILogicalLocation softwareLocation, out object collection, DragInsertPosition dragInsertPosition)
        {
            // The drop position is stored for the set-values handler, which links each added copy
            // with the same position.
            fDragInsertPosition = dragInsertPosition;
            List<LogicalLocation> logicalLocationList = new List<LogicalLocation>() { (LogicalLocation)softwareLocation };
            var fields = SoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldsSoftwareLocationsToLink();
            try
            {
                // The dialog starts with the one already linked location, and the amount can range
                // from 1 to 20. Changing it raises OnSetValues.
                using (var multiplyObjectTypeForm = fMultiplyObjectTypeForm = new MultiplyObjectTypeForm(TmForms.MultiplyLogicalLocationsForm, logicalLocationList, fields, Common.UI.GuiSupport.GuiView.DetailView, 1, false))
                {
                    fMultiplyObjectTypeForm.MinimumAmount = 1;
                    fMultiplyObjectTypeForm.MaximumAmount = 20;
                    fMultiplyObjectTypeForm.OnSetValues += DoSetValuesLogicalLocations;
                    // The collection is taken before ShowDialog, so the caller receives the list
                    // that the handler changes while the dialog is open.
                    collection = fMultiplyObjectTypeForm.Collection;

                    return fMultiplyObjectTypeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                }
            }
            finally
            {
                // The field is cleared even if the dialog throws, so the handler never sees a
                // disposed form.
                fMultiplyObjectTypeForm = null;
            }
        }

        /// <summary>
        /// Chooses the owner and position for templates by target type. A logical location with
        /// AsChildNode gets them as children at sequenceNumber, which is 0 by default. A template
        /// that has a software location gets siblings placed before or after it. A selection
        /// typical gets them beside its template inside that template's location. Any other target
        /// gives an empty collection.
        /// </summary>
        private EntityCollection<TemplateLogical> TemplatesLogicalToLink(List<TemplateLogical> sources, IFentavexBase target, DragInsertPosition dragInsertPosition, int sequenceNumber = 0)
        {
            switch (target)
            {
                case LogicalLocation logicalLocation when dragInsertPosition == DragInsertPosition.AsChildNode:
                    return BusinessServices.Linker.Link(logicalLocation, sources, sequenceNumber).ToEntityCollection();
                case LogicalLocation _:
                case TemplateLogical _:
                    switch (target)
                    {
                        case TemplateLogical templateLogical when templateLogical.SoftwareLocation != null:
                            return BusinessServices.Linker.Link(templateLogical.SoftwareLocation, sources,
                                                           dragInsertPosition == DragInsertPosition.Before ? templateLogical.SequenceNumber :
                                                                                                            templateLogical.SequenceNumber + 1).ToEntityCollection();
                        // A logical location with Before or After puts the templates at position 0
                        // of its TopLocation; with no top location nothing is linked.
                        case LogicalLocation logicalLocation1:
                            var topCol = logicalLocation1.TopLocation;
                            if (topCol != null)
                                return BusinessServices.Linker.Link(topCol, sources, 0).ToEntityCollection();
                            break;
                    }
                    break;
                case ISelectionTypicalLogical selectionTypicalLogical:
                    var templateSoftware = selectionTypicalLogical.TemplateSoftware;
                    return BusinessServices.Linker.Link(templateSoftware.SoftwareLocation as SoftwareLocation, sources,
                                                   dragInsertPosition == DragInsertPosition.Before ? templateSoftware.SequenceNumber :
                                                                                                    templateSoftware.SequenceNumber + 1).ToEntityCollection();
            }

            return new EntityCollection<TemplateLogical>();
        }

        /// <summary>
        /// e.Count is the amount requested in the dialog. Shrinking removes locations from the end
        /// of the list and unlinks them from their owners. Growing links new ones with the target,
        /// position and unit of work stored before the dialog opened. For example, going from 1 to
        /// 3 adds copies at indexes 1 and 2, named after the level with " (1)" and " (2)". Going
        /// from 4 to 2 removes indexes 3 and then 2.
        /// </summary>
        private void DoSetValuesLogicalLocations(object sender, MultiplyObjectSetValuesEventArgs e)
        {
            var currentAmount = ((List<LogicalLocation>)e.OriginalCollection).Count;
            try
            {
                fMultiplyObjectTypeForm.SuspendLayout();

                if (currentAmount > e.Count)
                {
                    var removedItems = new List<IFentavexBase>(currentAmount - e.Count);
                    for (var i = currentAmount - 1; i >= e.Count; i--)
                    {
                        removedItems.Add((IFentavexBase)((List<LogicalLocation>)e.OriginalCollection)[i]);
                        ((List<LogicalLocation>)e.OriginalCollection).RemoveAt(i);
                    }

                    // Unlinking happens after all removals from the list, so the loop above never
                    // walks a list that the Linker changes.
                    foreach (ILinked item in removedItems)
                        BusinessServices.Linker.UnLink(item.GetOwner(), item);
                }
                else
                {
                    for (var i = currentAmount; i < e.Count; i++)
                    {
                        var retvalAdd = LinkLogicalLocation(fDraggedLocationLevelBase, fTargetLocationLevel, fDragInsertPosition, fIsolatedUnitOfWork);
                        retvalAdd.Name = $"{fDraggedLocationLevelBase.Level} ({i})";
                        ((List<LogicalLocation>)e.OriginalCollection).Add((LogicalLocation)retvalAdd);
                    }
                }

                // Layout is resumed on both paths; a failure is reported rather than thrown into
                // the form.
                fMultiplyObjectTypeForm.RefreshData(e.OriginalCollection as List<LogicalLocation>);
                fMultiplyObjectTypeForm.ResumeLayout();
            }
            catch (Exception ex)
            {
                fMultiplyObjectTypeForm.ResumeLayout();
                TmExceptionHandler.ManageException(ex);
            }
        }

        /// <summary>
        /// Returns the new location linked under an owner chosen from the target and drop position.
        /// With an isolated unit of work, the project and target are first swapped for their nested
        /// copies, so the link happens inside it.
        /// </summary>
        private ILogicalLocation LinkLogicalLocation(ILinked source, IFentavexBase target, DragInsertPosition dragInsertPosition, NestedUnitOfWork isolatedUnitOfWork = null)
        {
            var sequenceNumber = 0;
            ILinkedOwner owner = null;
            if (target == null)
            {
                // A drop on empty space appends to the project: the sequence number is the current
                // count of the project's logical locations, so with 5 existing ones the new one
                // gets 5.
                owner = isolatedUnitOfWork != null ? isolatedUnitOfWork.GetNestedObject(Project) : Project;
                sequenceNumber = ((Project)owner).GetLogicalLocationForProcessing().Count;
            }
            else
            {
                LogicalLocation logicalLocation = target as LogicalLocation;
                if (logicalLocation == null)
                {
                    // A template target stands for its software location; any other kind of target
                    // links nothing and returns null.
                    if (target is TemplateLogical typicalLogicalSelectionSelection)
                        logicalLocation = typicalLogicalSelectionSelection.SoftwareLocation as LogicalLocation;
                    else
                        return null;
                }
                if (isolatedUnitOfWork != null)
                    logicalLocation = isolatedUnitOfWork.GetNestedObject(logicalLocation);

                switch (dragInsertPosition)
                {
                    // For a target at sequence 2 under its TopLocation, Before inserts at 2 and
                    // After at 3. AsChildNode appends under the target after its existing
                    // sublocations.
                    case DragInsertPosition.Before:
                        sequenceNumber = logicalLocation.SequenceNumber;
                        owner = logicalLocation.TopLocation;
                        break;
                    case DragInsertPosition.After:
                        sequenceNumber = logicalLocation.SequenceNumber + 1;
                        owner = logicalLocation.TopLocation;
                        break;
                    case DragInsertPosition.AsChildNode:
                        sequenceNumber = logicalLocation.SubLocations.Count;
                        owner = logicalLocation;
                        break;

                }

                // A top-level location has no TopLocation, so siblings dropped beside it go to the
                // project instead.
                if (owner == null)
                    owner = isolatedUnitOfWork != null ? isolatedUnitOfWork.GetNestedObject(Project) : Project;
            }
            // The 'as' cast yields null when the Linker's result is not a LogicalLocation.
            return BusinessServices.Linker.Link(owner, source, sequenceNumber) as LogicalLocation;

        }

        /// <summary>
        /// Both new level items and existing logical locations count as location-level sources for
        /// accepting and linking.
        /// </summary>
        private bool IsLocationLevel(ILinked linked)
        {
            return linked is LocationLevelLogical || linked is LogicalLocation;
        }
        #endregion Overrides
    }
}
