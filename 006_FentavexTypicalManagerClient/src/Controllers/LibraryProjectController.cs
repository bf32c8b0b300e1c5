/*
 * Shows the attributes of the company standard's project definition in a master grid, with a
 * detail tab that offers library attributes of the Calculation, Equation and SystemConfiguration
 * main types. Dropping attributes onto the grid links them into the project definition at a
 * sequence position, saves, reloads the grid and selects the first linked item. Deleting rows
 * unlinks the attributes instead of deleting them. BuildForm creates fAttributeController,
 * fProjectDefinition and fLibraryProjectUC, which the handlers depend on, and ReloadData calls it
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Utils.Enums;
using LightInject;
using System;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class LibraryProjectController : BaseController, IFormPresenter
    {
        private AttributeController fAttributeController;
        private ProjectDefinition fProjectDefinition;
        private BaseGridUC fLibraryProjectUC;
        /// <summary>
        /// Wrapping the detail controller in Lazy means it is resolved only when
        /// GetTabPageLibraryAttributes first reads Value.
        /// </summary>
        private readonly Lazy<ILibraryDetailAttributesController> fLibraryDetailAttributesController;

        /// <summary>
        /// The project definition of the active company standard.
        /// </summary>
        private static ProjectDefinition Standard => CompanyStandard.Standard.ProjectDefinition;

        /// <summary>
        /// Resolves the Lazy wrapper from the ServiceLocator and passes it to the second
        /// constructor.
        /// </summary>
        public LibraryProjectController(GuiView view)
            : this(view,
                ServiceLocator.GetInstance<Lazy<ILibraryDetailAttributesController>>())
        {
        }

        public LibraryProjectController(GuiView view, Lazy<ILibraryDetailAttributesController> libraryDetailAttributesController) :
            base(view)
        {
            fLibraryDetailAttributesController = libraryDetailAttributesController.IsNotNull<Lazy<ILibraryDetailAttributesController>>(nameof(ILibraryDetailAttributesController));
        }

        public void BuildForm()
        {
            fAttributeController = new AttributeController();
            // Links and unlinks target the definition captured here, while grid reloads read
            // Standard again each time.
            fProjectDefinition = CompanyStandard.Standard.ProjectDefinition;


            fLibraryProjectUC = new BaseGridUC(GuiView.MasterDetail, DragDropMode.MoveFromTreeList);
            SetTags(fLibraryProjectUC, Position.Master);
            // The attribute controller's view delegates are attached before the base delegates
            // from SetDelegates.
            fAttributeController.SetAttributeViewDelegates((IBaseGridUC)fLibraryProjectUC, true);
            SetDelegates(fLibraryProjectUC);

            var libraryUserControl = GetLibraryDataView();
            // The rows come from Standard.GetCollectionCopyWithAllAttributes, and the columns come
            // from the attribute controller's value columns.
            fLibraryProjectUC.GridController.Configure(GetCollProjectDefinitionAttributes(),
                GetDisplayFieldsProjectSpecificationsLibrary());
            // With the copy and create buttons hidden, the only way to add rows from this grid is
            // by dropping them.
            fLibraryProjectUC.ShowCopyingButton = false;
            fLibraryProjectUC.ShowCreateNewButton = false;
            DoViewChanged(fLibraryProjectUC, libraryUserControl);
        }

        private BaseUC GetLibraryDataView()
        {
            BaseUC ret = new TabViewUC(new List<TabViewUC.TabPage> { GetTabPageLibraryAttributes() }) { Caption = Language.GetString("Caption_LibraryDetail") };
            SetTags(ret, Position.Detail);
            return ret;
        }

        private TabViewUC.TabPage GetTabPageLibraryAttributes()
        {
            // Only these three attribute main types are offered in the library detail tab.
            IList<AttributeMainType> attributeTypes = new List<AttributeMainType>() { AttributeMainType.Calculation, AttributeMainType.Equation, AttributeMainType.SystemConfiguration };
            var tabPage = new TabViewUC.TabPage
            {
                Name = Language.GetString("Caption_Attributes"),
                Control = fLibraryDetailAttributesController.Value.CreateAttributeDataViewLibrary(attributeTypes)
            };
            // A change in the detail controller's attribute collection refreshes the master grid.
            fLibraryDetailAttributesController.Value.OnAttributeInCollectionChanged += (sender, e) => RefreshViews();
            fLibraryDetailAttributesController.Value.ShowButtons(true);
            SetTags(tabPage.Control, Position.Detail);
            return tabPage;
        }

        private void RefreshViews()
        {
            fLibraryProjectUC.GridView.RefreshData();
        }

        private static XPBaseCollection GetCollProjectDefinitionAttributes()
        {
            return Standard.GetCollectionCopyWithAllAttributes();
        }

        // die Grid-Anzeigen der präsentierten Attribute
        private List<GridField> GetDisplayFieldsProjectSpecificationsLibrary()
        {
            return fAttributeController.GetDisplayFieldsAttributeWithValues(false);
        }

        /// <summary>
        /// An empty selection returns early, without unlinking or saving. Only attributes that are
        /// also ILinked are passed to UnLink.
        /// </summary>
        private void ManageDeleteAttributeFromProject(IEnumerable<IAttributeBase> attributes)
        {
            if (!attributes.Any())
            {
                return;
            }
            Linker.UnLink(fProjectDefinition, attributes.OfType<ILinked>().ToList());
            DoSaveAll();
        }

        public override void DoDelete(object sender, DoDeleteEventArgs e)
        {
            // Turning off the standard delete action means the selected objects stay in the
            // library and are only unlinked. Entities that are not attributes are ignored.
            e.StandardDeleteAction = false;
            ManageDeleteAttributeFromProject(e.FentavexObjects.OfType<IAttributeBase>());
        }

        private void Reload(IFentavexBase current)
        {
            // Reloads the attribute collection and then selects the given item again.
            fLibraryProjectUC.GridController.Reload(GetCollProjectDefinitionAttributes());
            fLibraryProjectUC.SetActiveRow(current);
        }

        public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            // A null or empty list, or one whose first entity is not an attribute, is allowed with
            // the standard question. Otherwise the attribute controller decides, using only the
            // attribute entities.
            if (entities?.FirstOrDefault() is IAttributeBase)
            {
                return fAttributeController.DoAllowDelete(entities.OfType<IAttributeBase>().ToList(), false, out showDeleteQuestion);
            }
            showDeleteQuestion = true;
            return true;
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // The article helper is asked first. If it accepts the drop, or errors are already
            // recorded, the result is simply whether no errors were recorded.
            if (DragDropArticleHelper.Instance.AcceptsArticle(e) || e.ErrorMessages.Any())
            {
                return !e.ErrorMessages.Any();
            }

            return Linker.Accepts(fProjectDefinition, e.XpoSources);
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // An article dropped onto an attribute is handled fully by the helper, so no linking,
            // save or reload happens.
            if (DragDropArticleHelper.Instance.SetArticle(e.Target as IAttributeBase, e.DraggedText)) return;

            // A target with SequenceNumber 5 gives 6, so the new items follow it. A target without
            // a sequence number gives 0.
            var seqNumber = e.Target is ISequenceNumber fentavexOid ? fentavexOid.SequenceNumber + 1 : 0;

            e.LinkedItems = Linker.Link(fProjectDefinition, e.XpoSources, seqNumber);

            DoSaveAll();
            Reload(e.LinkedItems[0] as IFentavexBase);
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // Only new Project objects are initialized by the project service; anything else is
            // ignored.
            if (!(fentavexObject is Project project))
            {
                return;
            }

            var projectService = ServiceLocator.GetInstance<IProjectService>();
            projectService.InitializeCreatedProject(project);
        }

        protected internal override void ReloadData()
        {
            BuildForm();
        }
    }
}
