/*
 * Decides which dragged SCADA tree items may be dropped where, and performs the resulting links.
 * OnAcceptSources checks each drop against the business linker. OnLinkSources then sends the drop
 * by the kind of its first source to LinkLocationLevel, LinkCollection, LinkTemplateScada or
 * LinkTypicalScada. A single location-level drop is linked inside an isolated unit of work and
 * then shown in a multiply dialog, where the user picks how many copies to create. The fields
 * fTargetLocationLevel, fDraggedLocationLevelBase, fDragInsertPosition, fIsolatedUnitOfWork and
 * fMultiplyObjectTypeForm carry the drop's state to the dialog's DoSetValuesScadaLocations
 * handler, so they are set before the dialog opens. Other drops are linked in the current session
 * and saved with DoSaveAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Specializes the software location tab controller for SCADA by supplying its permissions,
    /// tree type, form tag, node images and drop rules.
    /// </summary>
    public class ScadaLocationTabManufacturerController : SoftwareLocationTabManufacturerController, IScadaLocationTabManufacturerController
    {
        #region Constructor

        public ScadaLocationTabManufacturerController(string manufacturer,
            ISoftwareLocationTabManufacturerDisplayFieldsBuilder softwareLocationSelectionValidationDisplayFieldsBuilder,
            Lazy<ILocationLevelProvider> softwareLocationService, ITemplateProvider softwareService,
            ITreeViewService treeViewService) : base(manufacturer, softwareLocationSelectionValidationDisplayFieldsBuilder, softwareLocationService, softwareService, treeViewService)
        {
        }

        #endregion

        #region Properties

        protected override ModulePermission ModulePermissions => ModulePermission.SCADA;

        protected override UserPermission UserPermission => UserPermission.EditingScadaLocation;

        #endregion

        #region Methods

        protected override List<GridField> GetDisplayFields()
        {
            return SoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFields();
        }

        protected override ITreeViewCollection GetTreeViewCollection(IProject project)
        {
            // The tree collection is selected by the Scada tree type, the given project and this
            // controller's manufacturer.
            return TreeViewService.GetTreeViewCollection(TreeViewType, project, Manufacturer);
        }

        protected override TreeViewTypes TreeViewType => TreeViewTypes.Scada;

        protected override int SoftwareLocationFormTag => (int) Client.Utils.TmForms.ScadaLocationForm;

        /// <summary>
        /// The TypeDisp text is checked first, so a node showing either of the two type strings
        /// gets that fixed image even if its data is a location. Only other nodes holding an
        /// IScadaLocation get an image keyed by the name of their Level. Any remaining node keeps
        /// whatever ImageKey the event args already had.
        /// </summary>
        protected override void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (e.Node.GetValue("TypeDisp")?.ToString() == "Selection Typical Scada")
            {
                e.ImageKey = "Selection Typical Scada";
            }
            else if (e.Node.GetValue("TypeDisp")?.ToString() == "Template scada")
            {
                e.ImageKey = "Template scada";
            }
            else if (e.NodeData is IScadaLocation software)
            {
                e.ImageKey = software.Level.ToString();
            }
        }

        protected override bool OnAcceptSources(ILinked target, List<ILinked> sources,
            DragInsertPosition dragInsertPosition)
        {
            Check.NotNull(sources, "sources");
            // An empty source list or a null first source is rejected. A null target means a drop
            // on the tree root, which accepts only location levels or locations, and only when the
            // linker accepts them under the project.
            if (sources.Count == 0 || sources[0] == null) {return false;}
            if (target == null) {return IsLocationLevel(sources[0]) && BusinessServices.Linker.Accepts(Project, sources);}

            // Cases are tested in order, and each guard looks only at the first source, so a mixed
            // selection is judged by its first element alone.
            switch (target)
            {
                // Before and After make the dropped item a sibling, so acceptance is checked
                // against the location's owner. Any other position makes it a child of the
                // location itself.
                case ScadaLocation scadaLocation when IsLocationLevel(sources[0]):
                {
                    var owner = dragInsertPosition == DragInsertPosition.After ||
                                dragInsertPosition == DragInsertPosition.Before
                        ? scadaLocation.GetOwner()
                        : scadaLocation;
                    return BusinessServices.Linker.Accepts(owner, sources);
                }
                // Template sources dropped on a ScadaLocation fail the first case's guard and land
                // here. Sibling positions are checked against the location's TopLocation.
                case IScadaLocation scadaLocation when sources[0] is TemplateScada:
                {
                    var owner = dragInsertPosition == DragInsertPosition.After ||
                                dragInsertPosition == DragInsertPosition.Before
                        ? scadaLocation.TopLocation
                        : scadaLocation;

                    // A single template dropped back onto the location that already holds it is
                    // accepted without asking the linker, so reordering inside one location is
                    // allowed.
                    if (sources.Count == 1)
                    {
                        if ((sources[0] as TemplateScada)?.SoftwareLocation is { } location
                            && location.Equals(owner))
                        {
                            return true;
                        }
                    }
                    return BusinessServices.Linker.Accepts(owner, sources);
                }
                case TemplateScada templateScada when sources[0] is ISelectionTypicalScada:
                    return BusinessServices.Linker.Accepts(templateScada, sources);
                // A template dropped onto itself is rejected. Otherwise a template dropped onto
                // another template is checked as joining that template's location.
                case TemplateScada templateScada when sources[0] is TemplateScada templateSources:
                {
                    if (templateSources == templateScada) return false;
                    var softwareLocation = templateScada.SoftwareLocation;

                    if (sources.Count == 1)
                    {
                        if ((sources[0] as TemplateScada)?.SoftwareLocation is { } location
                            && location.Equals(softwareLocation))
                        {
                            return true;
                        }
                    }
                    return BusinessServices.Linker.Accepts(templateScada.SoftwareLocation, sources);
                }
                // A selection typical dropped on a different selection typical is checked against
                // the target's TemplateSoftware, so it joins the same template.
                case ISelectionTypicalSoftware selectionTypical when sources[0] is ISelectionTypicalSoftware selectionTypicalSources:
                    return selectionTypical != selectionTypicalSources && BusinessServices.Linker.Accepts(selectionTypical.TemplateSoftware, sources);
            }
            return false;
        }

        protected override IList<ILinked> OnLinkSources(ILinked target, List<ILinked> sources,
            DragInsertPosition dragInsertPosition)
        {
            // The target is also kept in fTargetLocationLevel so that the multiply dialog handler
            // can link further copies against the same target.
            Check.NotNull(sources, "no source to link");
            var targetNode = fTargetLocationLevel = target as IFentavexBase;
            try
            {
                // The LocationLevelScada case must come before the IsLocationLevel case, which
                // also matches it. A level drop links only sources[0] and goes through the
                // multiply dialog, while existing IScadaLocation sources are linked as a
                // collection.
                switch (sources[0])
                {
                    case LocationLevelScada source:
                        // The manufacturer's SCADA plugin module setting is attached to the level
                        // before it is linked.
                        source.PluginModuleSetting = BusinessServices.PluginModuleSetting.Get(Manufacturer, ModulePermission.SCADA);
                        return LinkLocationLevel(source, targetNode, dragInsertPosition);
                    case var _ when IsLocationLevel(sources[0]):
                        return LinkCollection(sources, targetNode, dragInsertPosition);
                    case var _ when sources[0] is TemplateScada:
                        return LinkTemplateScada(sources.OfType<TemplateScada>().ToList(), targetNode, dragInsertPosition).ToList<ILinked>();
                    case var _ when sources[0] is ISelectionTypicalScada:
                        return LinkTypicalScada(sources, targetNode, dragInsertPosition);
                }

            }
            catch (Exception e)
            {
                // After an exception the method falls through and returns an empty list.
                // DoAfterLinkSources in finally runs on success, on failure and when no case
                // matched.
                TmExceptionHandler.ManageException(e);
            }
            finally
            {
                DoAfterLinkSources();
            }
            return new List<ILinked>();
        }

        private IList<ILinked> LinkTypicalScada(List<ILinked> sources, IFentavexBase target,
            DragInsertPosition dragInsertPosition)
        {
            IList<ILinked> linkedCollection = null;
            // True when the first source is a SelectionTypicalScada whose TemplateSoftware is
            // null. It is also true when the first source is not a SelectionTypicalScada at all,
            // because the null-conditional then yields null.
            var templatedScada = (sources[0] as SelectionTypicalScada)?.TemplateSoftware == null;

            switch (target)
            {
                case TemplateScada templateScadaTarget:
                    linkedCollection = BusinessServices.Linker.Link(templateScadaTarget, sources);
                    break;
                // Before takes the target's sequence number and any other position takes the next
                // one: a target at 4 gives 4 or 5. The sources are linked into the target's
                // TemplateSoftware.
                case ISelectionTypicalSoftware typumTarget when sources.Count > 0:
                {
                    var sequenceNumber = dragInsertPosition == DragInsertPosition.Before
                        ? typumTarget.SequenceNumber
                        : typumTarget.SequenceNumber + 1;
                    linkedCollection = BusinessServices.Linker.Link(typumTarget.TemplateSoftware, sources, sequenceNumber);
                    break;
                }
            }

            // linkedCollection stays null when the target matches neither case, and that null is
            // what gets returned.
            DoSaveAll();
            if (templatedScada)
            {
                // These typicals are recorded in the added-typical collection. DoAfterLinkSources
                // then runs here and again in OnLinkSources's finally block.
                AddTypicalToTheAddedTypicalCollection(linkedCollection.OfType<ISelectionTypicalSoftware>().ToList());
                DoAfterLinkSources();
            }

            return linkedCollection;
        }

        private EntityCollection<TemplateScada> LinkTemplateScada(List<TemplateScada> sources,
            IFentavexBase target, DragInsertPosition dragInsertDirection)
        {
            EntityCollection<TemplateScada> templateCollection;
            var source = sources[0];
            // Only the first source decides this branch. Templates without a location are linked
            // inside an isolated unit of work so the user can validate them in a dialog and still
            // discard the whole link.
            if (source != null && source.SoftwareLocation == null)
            {

                using var isolatedUnitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork();
                // The target and every source are mapped into the nested unit of work, so all
                // edits stay there until they are committed.
                var nestedTarget = isolatedUnitOfWork.GetNestedObject(target);
                var dtos = sources.Select(source => isolatedUnitOfWork.GetNestedObject(source)).ToList();
                templateCollection = TemplatesScadaToLink(dtos, nestedTarget, dragInsertDirection);

                var templateHeading = "Gridheader_ScadaTemplate".Translate();
                var tempTypeHeading = "Gridheader_ScadaTemplateType".Translate();

                // The validation grid gets the template and template-type headings and an
                // XPCollection of TemplateTypeScada read from the isolated unit of work with null
                // criteria.
                var displayFields = SoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldCollectionValidation(templateHeading, tempTypeHeading, new XPCollection<TemplateTypeScada>(isolatedUnitOfWork, (DevExpress.Data.Filtering.CriteriaOperator)null));

                using var validationForm = new CollectionValidateForm(Client.Utils.TmForms.LinkTemplateScadaForm);
                validationForm.BaseGridUC.GridController.Configure(templateCollection, displayFields);
                validationForm.DoGetColumnError += TemplateType_DoGetColumnError;

                // OK commits the isolated changes and any other result cancels them. The same
                // collection is returned in both cases.
                if (validationForm.ShowDialog() == DialogResult.OK)
                {
                    BusinessServices.Data.CommitIsolatedChanges(true);
                }
                else
                {
                    BusinessServices.Data.CancelIsolatedChanges();
                }
                return templateCollection;
            }

            // Templates that already have a location are linked directly in the current session
            // and then saved.
            templateCollection = TemplatesScadaToLink(sources, target, dragInsertDirection);
            DoSaveAll();
            return templateCollection;
        }

        /// <summary>
        /// Both callers omit sequenceNumber, so a child drop onto a location always inserts at
        /// position 0.
        /// </summary>
        private EntityCollection<TemplateScada> TemplatesScadaToLink(List<TemplateScada> sources,
            IFentavexBase target, DragInsertPosition dragInsertDirection, int sequenceNumber = 0)
        {
            switch (target)
            {
                case IScadaLocation scadaLocation when dragInsertDirection == DragInsertPosition.AsChildNode:
                    return BusinessServices.Linker.Link(scadaLocation, sources, sequenceNumber)
                        .ToEntityCollection<TemplateScada>();
                // A drop on a template that has a location inserts into that location before or
                // after it: a template at 2 gives 2 for Before and 3 otherwise.
                case TemplateScada {SoftwareLocation: not null} templateScada:
                    return BusinessServices.Linker.Link(templateScada.SoftwareLocation, sources,
                            dragInsertDirection == DragInsertPosition.Before
                                ? templateScada.SequenceNumber
                                : templateScada.SequenceNumber + 1)
                        .ToEntityCollection<TemplateScada>();
                // A non-child drop on a location that has a parent links into that parent without
                // giving an index.
                case IScadaLocation {TopLocation: not null} softwareLocation:
                    return BusinessServices.Linker.Link(softwareLocation.TopLocation, sources).OfType<TemplateScada>().ToEntityCollection();
                // A top-level location with a non-child position, or a template without a
                // location, yields null and nothing is linked.
                case IScadaLocation _:
                case TemplateScada _:
                    return null;
                // A drop on a selection typical links into the location of its TemplateSoftware,
                // next to that template.
                case ISelectionTypicalScada scada:
                {
                    var typical = scada.TemplateSoftware;

                    return BusinessServices.Linker.Link(typical.SoftwareLocation, sources,
                            dragInsertDirection == DragInsertPosition.Before
                                ? typical.SequenceNumber
                                : typical.SequenceNumber + 1)
                        .ToEntityCollection<TemplateScada>();
                }
            }
            // Any other target kind gives an empty collection.
            return new EntityCollection<TemplateScada>();
        }

        private List<ILinked> LinkLocationLevel(ILinked source, IFentavexBase target,
            DragInsertPosition dragInsertPosition)
        {
            // The unit of work is stored in fIsolatedUnitOfWork so the multiply handler creates
            // its copies inside the same unit of work. The using disposes it when this method
            // returns.
            using var isolatedUnitOfWork = fIsolatedUnitOfWork =  BusinessServices.Data.CreateIsolatedUnitOfWork();
            var newLocation =
                LinkScadaLocation(source, target, dragInsertPosition, isolatedUnitOfWork);
            // Null comes back when the target is neither a location nor a template with a
            // location.
            if (newLocation == null)
            {
                return new List<ILinked>();
            }

            var dto = (LocationLevelBase) source;
            // The first location is named after its level, for example "Level"; the copies added
            // later are named "Level (1)", "Level (2)" and so on.
            newLocation.Name = dto.Level.ToString();
            fDraggedLocationLevelBase = dto;

            // OK commits the first location together with all its copies. Cancel discards them,
            // and the method then returns null.
            if (MultiplyScadaLocations(newLocation, out var collection, dragInsertPosition))
            {
                BusinessServices.Data.CommitIsolatedChanges(true);
                return (collection as List<IScadaLocation>).OfType<ILinked>().ToList();
            }
            else
            {
                BusinessServices.Data.CancelIsolatedChanges();
            }
            return null;
        }

        private List<ILinked> LinkCollection(List<ILinked> sources, IFentavexBase target,
            DragInsertPosition dragInsertPosition)
        {
            // Each source is linked separately in the current session. OfType drops the null
            // results for unsupported targets before the save.
            var linked = sources
                        .Select(item => LinkScadaLocation(item, target, dragInsertPosition)).OfType<ILinked>().ToList();
            DoSaveAll();
            return linked;
        }

        private bool MultiplyScadaLocations(IScadaLocation softwareLocation, out object collection,
            DragInsertPosition dragInsertPosition)
        {
            // The insert position is stored for DoSetValuesScadaLocations, which needs it to place
            // copies the same way as the first location.
            fDragInsertPosition = dragInsertPosition;
            var entities = new List<IScadaLocation> {softwareLocation};
            var displayFields = SoftwareLocationTabManufacturerDisplayFieldsBuilder.GetDisplayFieldsSoftwareLocationsToLink();

            try
            {
                // The form starts with the one new location and limits the amount to between 1 and
                // 20. The using disposes it once ShowDialog returns.
                using var multiplyObjectTypeForm = fMultiplyObjectTypeForm = new MultiplyObjectTypeForm(Client.Utils.TmForms.MultiplyScadaLocationsForm, entities,
                    displayFields, GuiView.ProjectTree, 1, false)
                {
                    MinimumAmount = 1,
                    MaximumAmount = 20
                };
                fMultiplyObjectTypeForm.OnSetValues +=
                    DoSetValuesScadaLocations;
                // The collection is read from the form before the dialog opens, and it stays the
                // same list object that the handler edits.
                collection = fMultiplyObjectTypeForm.Collection;
                return fMultiplyObjectTypeForm.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                // The field is cleared even if the dialog throws, so a later handler call cannot
                // reach a disposed form.
                fMultiplyObjectTypeForm = null;
            }
        }

        /// <summary>
        /// Runs while the dialog is open, whenever the chosen amount changes; e.Count is the new
        /// amount. With 3 items and an amount of 1, items 2 and 1 are removed and unlinked. With 1
        /// item and an amount of 3, copies named "Level (1)" and "Level (2)" are linked.
        /// </summary>
        private void DoSetValuesScadaLocations(object sender, MultiplyObjectSetValuesEventArgs e)
        {
            var countOfOriginObjects = (e.OriginalCollection as List<IScadaLocation>).Count;
            try
            {
                fMultiplyObjectTypeForm.SuspendLayout();
                if (countOfOriginObjects > e.Count)
                {
                    var entitiesToRemove = new List<IFentavexBase>(countOfOriginObjects - e.Count);
                    // The loop runs from the end, so RemoveAt never shifts an index that is still
                    // to be visited.
                    for (var i = countOfOriginObjects - 1; i >= e.Count; i--)
                    {
                        entitiesToRemove.Add((e.OriginalCollection as List<IScadaLocation>)[i]);
                        (e.OriginalCollection as List<IScadaLocation>).RemoveAt(i);
                    }

                    // Unlinking waits until the list is trimmed and detaches each removed location
                    // from its owner.
                    foreach (ILinked entity in entitiesToRemove)
                    {
                        BusinessServices.Linker.UnLink(entity.GetOwner(), entity);
                    }
                }
                else
                {
                    for (var i = countOfOriginObjects; i < e.Count; i++)
                    {
                        // Each copy reuses the stored level, target, position and isolated unit of
                        // work, so a cancel in LinkLocationLevel discards the copies as well.
                        var copiedItem = LinkScadaLocation(fDraggedLocationLevelBase, fTargetLocationLevel,
                            fDragInsertPosition, fIsolatedUnitOfWork);
                        copiedItem.Name = fDraggedLocationLevelBase.Level + " (" + i + ")";
                        (e.OriginalCollection as List<IScadaLocation>).Add(copiedItem);
                    }
                }

                fMultiplyObjectTypeForm.RefreshData(e.OriginalCollection as List<IScadaLocation>);
                fMultiplyObjectTypeForm.ResumeLayout();
            }
            catch (Exception exception)
            {
                // Layout is resumed on failure too, so the form is not left with its layout
                // suspended.
                fMultiplyObjectTypeForm.ResumeLayout();
                TmExceptionHandler.ManageException(exception);
            }
        }

        /// <summary>
        /// Works out the owner and index for the new location and then links the source there. A
        /// template target is replaced by its location, and any other non-location target returns
        /// null.
        /// </summary>
        private IScadaLocation LinkScadaLocation(ILinked source, IFentavexBase target,
            DragInsertPosition dragInsertDirection, NestedUnitOfWork isolatedUnitOfWork = null)
        {
            int newLocationIndex = 0;
            ILinkedOwner owner = null;

            if (target == null)
            {
                if (isolatedUnitOfWork is not null)
                {
                    owner = isolatedUnitOfWork.GetNestedObject(Project);
                }
                else
                {
                    owner = Project;
                }
                // With no target, the location is appended after the project's SCADA locations: a
                // project with 5 gives index 5.
                newLocationIndex = ((Project)owner).GetScadaLocationForProcessing().Count;
            }
            else
            {
                if (target is not IScadaLocation)
                {
                    if (target is TemplateScada templateScada)
                    {
                        target = templateScada.SoftwareLocation as IScadaLocation;
                    }
                    else
                    {
                        return null;
                    }
                }
                if (isolatedUnitOfWork is not null)
                {
                    // The target is swapped for its nested copy, so the link is made in the
                    // isolated unit of work.
                    target = isolatedUnitOfWork.GetNestedObject<IFentavexBase>(target);
                }

                switch (dragInsertDirection)
                {
                    case DragInsertPosition.Before:
                        newLocationIndex = (target as IScadaLocation).SequenceNumber;
                        owner = (target as IScadaLocation).TopLocation;
                        break;
                    case DragInsertPosition.After:
                        newLocationIndex = (target as IScadaLocation).SequenceNumber + 1;
                        owner = (target as IScadaLocation).TopLocation;
                        break;
                    case DragInsertPosition.AsChildNode:
                        // A child drop appends the location after the target's existing
                        // sub-locations.
                        newLocationIndex = (target as IScadaLocation).SubLocations.Count();
                        owner = target as IScadaLocation;
                       break;
                }

                // Before or After on a top-level location leaves owner null, so the project
                // becomes the owner. The index computed from the target's sequence number is still
                // used.
                if (owner == null)
                {
                    if (isolatedUnitOfWork is not null)
                    {
                        owner = isolatedUnitOfWork.GetNestedObject(Project);
                    }
                    else
                    {
                        owner = Project;
                    }
                }
            }

            // The result is cast with as, so anything the linker returns that is not an
            // IScadaLocation comes back as null.
            return BusinessServices.Linker.Link(owner, source as ILinked, newLocationIndex) as IScadaLocation;
        }

        /// <summary>
        /// Level templates and existing locations both count as location levels for acceptance and
        /// linking.
        /// </summary>
        private bool IsLocationLevel(ILinked linked)
        {
            return linked is LocationLevelScada || linked is IScadaLocation;
        }

        #endregion
    }
}
