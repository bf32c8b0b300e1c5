/*
 * Builds the product interface library screen: it loads the product interfaces of the current
 * company standard into a tree-view grid whose rows nest one level of interface attributes, and
 * pairs it with a tabbed detail pane holding a library attribute view. Dropping attributes onto
 * the grid is checked by DoAcceptsObjects and carried out by OnDoSetLink, which hand the work to
 * the business linker and then save everything. New interfaces are registered with the current
 * company standard, and ReloadData simply rebuilds the form. BuildForm must run before
 * RefreshViews, because it creates the grid control that RefreshViews reads.
 */
using DevExpress.XtraTreeList.Scrolling;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Services;
using Strings = Fentavex.TypicalManager.Client.Properties.Strings;

namespace Fentavex.TypicalManager.Client.Controllers
{
	public partial class ProductInterfaceController : BaseController, IProductInterfaceController
	{
        public const String UNBOUND_SOURCE = "Unbound_SOURCE";
        private IBaseTreeViewUC ProductInterfaceUC;

        /// <summary>
        /// Resolves each collaborator from ServiceLocator and hands them to the injecting
        /// constructor.
        /// </summary>
        public ProductInterfaceController(GuiView view) 
            : this(view, ServiceLocator.Get<IProductInterfaceDisplayFieldsBuilder>(),
                ServiceLocator.Get<IProductInterfaceService>(), 
                ServiceLocator.Get<IReferenceController>(),
                ServiceLocator.Get<ICompanyStandardService>(),
                ServiceLocator.Get<ILibraryDetailAttributesController>()
                )
        {
        }

        public ProductInterfaceController(GuiView view, IProductInterfaceDisplayFieldsBuilder productInterfaceDisplayFieldsBuilder, IProductInterfaceService productInterfaceService, IReferenceController referenceController, ICompanyStandardService companyStandardService, ILibraryDetailAttributesController libraryDetailAttributesController) 
            : base(view)
        {
            // Each dependency passes through ThrowIfNull, with its interface name, before it is
            // stored.
            this.ProductInterfaceDisplayFieldsBuilder = productInterfaceDisplayFieldsBuilder.ThrowIfNull(nameof(IProductInterfaceDisplayFieldsBuilder));
            this.ProductInterfaceService = productInterfaceService.ThrowIfNull(nameof(IProductInterfaceService));
            this.ReferenceController = referenceController.ThrowIfNull(nameof(IReferenceController));
            this.CompanyStandardService = companyStandardService.ThrowIfNull(nameof(ICompanyStandardService));
            this.LibraryDetailAttributesController = libraryDetailAttributesController.ThrowIfNull(nameof(ILibraryDetailAttributesController));
        }

        private IProductInterfaceDisplayFieldsBuilder ProductInterfaceDisplayFieldsBuilder
        {
            get;
        }
        private IReferenceController ReferenceController
        {
            get;
        }
        private ILibraryDetailAttributesController LibraryDetailAttributesController
        {
            get;
        }

        public void BuildForm()
        {
            // The query is scoped to the company standard that the service holds at the moment the
            // form is built.
            IEnumerable<ProductInterface> productInterfaces = this.ProductInterfaceService.GetForCompanyStandard(this.CompanyStandardService.CompanyStandard);
            List<GridField> displayFields = this.ProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsProductInterfaceLibrary(false);

            // A new control is built on every call, so a reload replaces the grid rather than
            // refilling it.
            this.ProductInterfaceUC = this.UserControlBuilder.BuildBaseTreeViewUC(this.GuiView);
            this.SetTags(this.ProductInterfaceUC, Position.Master);
            this.SetDelegates(this.ProductInterfaceUC);

            BaseUC libraryDetailUC = this.GetLibraryDetail();
            this.SetTags(libraryDetailUC, Position.Detail);

            List<DetailType> userDefinedDetails = this.GetSubDetails();

            // Exactly one DetailType is passed, so each interface row expands into a single nested
            // level of interface attributes.
            this.ProductInterfaceUC.GridController.Configure(this.ProductInterfaceUC, productInterfaces, displayFields, userDefinedDetails);
            this.ProductInterfaceUC.SetActiveRow(null);

            this.DoViewChanged(this.ProductInterfaceUC, libraryDetailUC);

            // The find-references handler goes onto the freshly built control, after the view has
            // been switched to it.
            this.ProductInterfaceUC.OnFindReferences += this.ReferenceController.DoOnFindReferences;
        }

        private BaseUC GetLibraryDetail()
        {
            TabPage attributesPage = new TabPage
            {
                Name = Strings.Get(Strings.Caption_Attributes),
                Control = this.LibraryDetailAttributesController.CreateAttributeDataViewLibrary()
            };
            // A change to the attribute collection redraws the nested attribute grids, so edits
            // made in the detail pane appear under the interface rows.
            this.LibraryDetailAttributesController.OnAttributeInCollectionChanged += (sender, e) => RefreshViews();
            this.LibraryDetailAttributesController.ShowButtons(true);

            this.SetTags(attributesPage.Control, Position.Detail);

            TabViewUC libraryDetailUC = new TabViewUC(new List<TabPage> { attributesPage });
            libraryDetailUC.Caption = Strings.Get(Strings.Caption_LibraryDetail);

            return libraryDetailUC;
        }

        private void RefreshViews()
        {
            // Asks every row for its detail view at relation index 0, the only detail level
            // configured. Rows whose detail has not been created yield null and are skipped.
            for (int i = 0; i < ProductInterfaceUC.GridView.RowCount; i++)
            {
                ProductInterfaceUC.GridView.GetDetailView(i, 0)?.RefreshData();
            }
        }

        private List<DetailType> GetSubDetails()
        {
            List<GridField> interfaceAttributesFields = this.ProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsAttributeProductInterfaceProperties(false, true);

            return new List<DetailType>
            {
                new DetailType(Strings.Get(Strings.Caption_InterfaceAttributes), "ProductInterfaceAttributes", interfaceAttributesFields),
            };
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            IProductInterfaceAttribute productInterfaceAttribute;
            // Only the first dragged object decides the type check, but the whole source list is
            // then passed to the linker.
            IFentavexBase xpoSource = e.XpoSources.FirstOrDefault();

            if (xpoSource is IAttributeBase || xpoSource is IProductInterfaceAttribute)
            {
                // When the drop target is an attribute row, acceptance is checked against the
                // interface that owns it; otherwise the target itself is tried as an ILinkedOwner.
                productInterfaceAttribute = e.Target as IProductInterfaceAttribute;

                if (productInterfaceAttribute != null)
                    return this.BusinessServices.Linker.Accepts(productInterfaceAttribute.ProductInterface, e.XpoSources);

                return this.BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources);
            }

            return false;
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            IProductInterfaceAttribute productInterfaceAttribute;
            // Dropping on an attribute inserts after it: a target with SequenceNumber 3 links the
            // sources at position 4 of its owner. Any other target is cast directly to
            // ILinkedOwner, so a non-owner throws InvalidCastException.
            productInterfaceAttribute = ((SetLinkEventArgs)e).Target as IProductInterfaceAttribute;
            ((SetLinkEventArgs)e).LinkedItems =
                productInterfaceAttribute == null ? this.BusinessServices.Linker.Link((ILinkedOwner)e.Target, e.XpoSources)
                    : this.BusinessServices.Linker.Link(productInterfaceAttribute.GetOwner(), e.XpoSources, productInterfaceAttribute.SequenceNumber + 1);

            // The new links are saved at once rather than left pending.
            this.DoSaveAll();
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            IProductInterface productInterface;
            // Converts the object to IProductInterface through ThrowIfWrongType before it is
            // registered under the current company standard.
            fentavexObject.ThrowIfWrongType(out productInterface);
            this.ProductInterfaceService.AddNewProductInterface(productInterface, this.CompanyStandardService.CompanyStandard);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // Copying happens only for a ProductInterface source; for any other source nothing is
            // copied.
            var productInterfaceSource = source as ProductInterface;

            productInterfaceSource?.Copy(destination as ICopyable);
        }

        /// <summary>
        /// Reloading re-queries the data and rebuilds both the grid and the detail pane.
        /// </summary>
        protected internal override void ReloadData() => this.BuildForm();
	}
}
