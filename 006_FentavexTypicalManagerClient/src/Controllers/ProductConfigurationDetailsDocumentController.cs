/*
 * Drives the document flavour of the product configuration detail screen, where modules are the
 * product's module documents and typicals are their selection typical documents. The shared base
 * controller calls the overrides here to walk product, module and typical. The handlers wired in
 * the constructor serve the typical document properties grid in four ways. They fill the location
 * format level lookup with the levels of the row's own document type, caching them per type Oid in
 * a dictionary both lookup handlers share. They show each level by its Name. They route every
 * lookup change through the business linker, which links or unlinks the object on the row.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsDocumentController :
        ProductConfigurationDetailsModuleBaseController<IProductDetailTreeDocumentController,
        IModuleDocument, ISelectionTypicalDocument>, IProductConfigurationDetailsDocumentController
    {
        private ITypicalDocumentPropertiesController TypicalDocumentPropertiesController { get; }
        private IDocumentTypeLocationProvider TemplateTypeDocumentService { get; }
        private IGridViewHelper GridViewHelper { get; }

        /// <summary>
        /// The location levels of each document type, by the type's Oid, read once per type.
        /// </summary>
        private Dictionary<int, IEnumerable<ILocationFormatLevelDocument>> DocumentTypeDict { get; }

        /// <summary>
        /// Shared services go to the base constructor; the three dependencies kept here throw
        /// ArgumentNullException when null.
        /// </summary>
        public ProductConfigurationDetailsDocumentController(IProductConfigurationDetailDependencies dependencies,
            IProductDetailTreeDocumentController productDetailTreeController,
            IModuleDocumentPropertiesController documentPropertiesController,
            IAttributePropertiesController attributePropertiesController,
            ITypicalDocumentPropertiesController typicalDocumentPropertiesController,
            ILibraryDetailDocumentModuleController libraryDetailElectricalController,
            IFileViewerController fileViewerController,
            IProductConfigurationCompositionService compositionService,
            IProductConfigurationSettings productConfigurationSettingService,
            IDocumentTypeLocationProvider templateTypeDocumentService,
            IGridViewHelper gridViewHelper)
            : base(dependencies, productDetailTreeController, documentPropertiesController,
            attributePropertiesController, typicalDocumentPropertiesController,
            libraryDetailElectricalController, fileViewerController, compositionService,
            productConfigurationSettingService)
        {
            TypicalDocumentPropertiesController = typicalDocumentPropertiesController ??
                                                  throw new ArgumentNullException("ITypicalDocumentPropertiesController");

            TemplateTypeDocumentService = templateTypeDocumentService ??
                                          throw new ArgumentNullException("ITemplateTypeDocumentService");

            GridViewHelper = gridViewHelper ??
                             throw new ArgumentNullException("IGridViewHelper");

            // Starts empty and fills on demand: the first handler to meet a document type asks the
            // location provider, and later rows of that type reuse the stored levels.
            DocumentTypeDict = new();

            // Must come after the properties controller is assigned above, since subscribing
            // dereferences it.
            SetPropertyEvents();
        }

        public override TmFunctions ControllerFunction => TmFunctions.Library_Product_Configuration_Document;

        /// <summary>
        /// A null product yields null rather than an empty sequence; the other two overrides below
        /// pass null through the same way.
        /// </summary>
        protected override IEnumerable<IModuleDocument> GetModules(IProduct product)
        {
            if (product == null)
            {
                return null;
            }

            return product.ModuleDocuments;
        }

        protected override IEnumerable<ISelectionTypicalDocument> GetTypicals(IModuleDocument module)
        {
            if (module == null)
            {
                return null;
            }

            return module.SelectionTypicalDocuments;
        }

        /// <summary>
        /// Maps a typical back to the module document that owns it, the reverse of GetTypicals.
        /// </summary>
        protected override IModuleDocument GetModule(ISelectionTypicalDocument typical)
        {
            if (typical == null)
            {
                return null;
            }

            return typical.ModuleDocument;
        }

        /// <summary>
        /// The base handling runs first. Only for a selection typical document node is the typical
        /// properties tab then brought forward by its caption; for other nodes the tab the base
        /// chose stays.
        /// </summary>
        protected override void OnProductDetailFocusedNodeChanged(IType nodeItem)
        {
            base.OnProductDetailFocusedNodeChanged(nodeItem);

            if (nodeItem is not ISelectionTypicalDocument)
            {
                return;
            }

            PropertiesView.SelectTabPage(TypicalDocumentPropertiesController.Caption);
        }


        private void SetPropertyEvents()
        {
            TypicalDocumentPropertiesController.OnGetCellValueType += GridController_OnGetCellValueType;
            TypicalDocumentPropertiesController.OnCustomDisplayTextEvent += GridController_OnCustomDisplayTextEvent;
            TypicalDocumentPropertiesController.OnMainShownEditor += GridView_OnMainShownEditor;
            TypicalDocumentPropertiesController.OnLookupValueChanging += GridController_OnLookupValueChanging;
        }


        /// <summary>
        /// Every path returns null, so the handler's only effect is on the cell editor. It points
        /// the cell's lookup at the cached levels of the row's document type, so each row lists
        /// only levels valid for its type. The cell's repository item must be a
        /// RepositoryItemLookUpEdit, or the cast throws InvalidCastException. Rows that are not
        /// selection typical documents, or that have no document type, leave the editor untouched.
        /// </summary>
        private GridField GridController_OnGetCellValueType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            if (fentavexBase is not ISelectionTypicalDocument selectionTypicalDocument ||
                selectionTypicalDocument.DocumentType == null)
            {
                return null;
            }

            var documentType = selectionTypicalDocument.DocumentType;

            // Example: two rows whose document type has Oid 7; the first row triggers the provider
            // call and the second finds key 7 already present.
            if (!DocumentTypeDict.ContainsKey(documentType.Oid))
            {
                DocumentTypeDict.Add(documentType.Oid, TemplateTypeDocumentService.GetLocationFormatLevels(documentType));
            }

            ((RepositoryItemLookUpEdit)e.RepositoryItem).DataSource = DocumentTypeDict[documentType.Oid];

            return null;
        }

        /// <summary>
        /// Only level objects get custom text, their Name; any other value, null included, keeps
        /// the grid's default text.
        /// </summary>
        private void GridController_OnCustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
        {
            var document = e?.Value as ILocationFormatLevelDocument;

            if (document == null)
            {
                return;
            }

            e.DisplayText = document.Name;
        }

        /// <summary>
        /// Runs when an editor opens. Only in the location format level column does it rebind the
        /// active lookup editor to the focused row's levels, so the dropdown matches that row's
        /// document type.
        /// </summary>
        private void GridView_OnMainShownEditor(object sender, EventArgs e)
        {
            // The hard cast throws InvalidCastException for a sender that is not a GridView; the
            // null-conditional checks after it only cover a null sender.
            var gridView = (GridView)sender;

            if (gridView?.FocusedColumn?.FieldName != nameof(ISelectionTypicalDocument.LocationFormatLevelDocument))
            {
                return;
            }

            var row = gridView.GetRow(gridView.FocusedRowHandle);

            if (row is not ISelectionTypicalDocument selectionTypicalDocument ||
                selectionTypicalDocument.DocumentType == null)
            {
                return;
            }

            var documentType = selectionTypicalDocument.DocumentType;
            var lookUpEdit = GridViewHelper.GetActiveEditAsLookUpEdit(gridView);

            if (lookUpEdit == null)
            {
                return;
            }

            // Same cache fill as in the cell editor handler, so whichever handler first meets a
            // type pays for the provider call.
            if (!DocumentTypeDict.ContainsKey(documentType.Oid))
            {
                DocumentTypeDict.Add(documentType.Oid, TemplateTypeDocumentService.GetLocationFormatLevels(documentType));
            }

            lookUpEdit.Properties.DataSource = DocumentTypeDict[documentType.Oid];
        }

        /// <summary>
        /// Returns whether the grid may accept the new lookup value. Columns other than document
        /// type and location format level always pass with true. The old value is read only from
        /// ChangingEventArgs; with any other args it is null, so clearing a value then has nothing
        /// to unlink and is refused.
        /// </summary>
        internal bool GridController_OnLookupValueChanging(IFentavexBase fentavexBase, object editValue, EventArgs e, GridView gv)
        {
            var selectionTypicalDocument = fentavexBase as ISelectionTypicalDocument;

            switch (gv.FocusedColumn.FieldName)
            {
                case nameof(ISelectionTypicalDocument.DocumentType):
                    var documentType = editValue as IDocumentType;
                    var oldDocumentType = (e as ChangingEventArgs)?.OldValue as IDocumentType;

                    return HandleLookupValueChanging(selectionTypicalDocument, documentType, oldDocumentType);

                case nameof(ISelectionTypicalDocument.LocationFormatLevelDocument):
                    var locationFormatLevelDocument = editValue as ILocationFormatLevelDocument;
                    var oldLocationFormatLevelDocument = (e as ChangingEventArgs)?.OldValue as ILocationFormatLevelDocument;

                    return HandleLookupValueChanging(selectionTypicalDocument, locationFormatLevelDocument, oldLocationFormatLevelDocument);

                default:
                    return true;
            }
        }

        /// <summary>
        /// A non-null new value takes precedence: it is checked with Accepts and then linked, and
        /// the old value is not unlinked here. Example: switching from type A to type B calls only
        /// Link(B, row). Only when the new value is null is the old one unlinked, after
        /// CheckUnLinkPermitted. Each refusal shows the linker's FailMessage as a warning and
        /// returns false.
        /// </summary>
        private bool HandleLookupValueChanging(ISelectionTypicalDocument selectionTypicalDocument, ILinkedOwner newValue, ILinkedOwner oldValue)
        {
            if (newValue != null)
            {
                if (BusinessServices.Linker.Accepts(newValue, selectionTypicalDocument) == false)
                {
                    TypicalDocumentPropertiesController.ShowWarningDialog(BusinessServices.Linker.FailMessage);
                    return false;
                }

                BusinessServices.Linker.Link(newValue, selectionTypicalDocument);
                return true;
            }

            if (oldValue != null)
            {
                if (BusinessServices.Linker.CheckUnLinkPermitted(oldValue, selectionTypicalDocument) == false)
                {
                    TypicalDocumentPropertiesController.ShowWarningDialog(BusinessServices.Linker.FailMessage);
                    return false;
                }

                BusinessServices.Linker.UnLink(oldValue, selectionTypicalDocument);
                return true;
            }

            // Both values null: nothing to link or unlink, so the change is refused.
            return false;
        }


        /// <summary>
        /// Loads the library product's data from its module documents into the controller's context
        /// session.
        /// </summary>
        protected override void PreLoadData(ILibraryProduct libraryProduct)
        {
            LibraryProductDataService.LoadDataFromModuleDocument(libraryProduct, ContextSession);
        }
    }
}
