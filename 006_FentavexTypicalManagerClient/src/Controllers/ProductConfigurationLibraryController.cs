/*
 * Runs the library product configuration window. The window shows a configuration map beside a tab
 * view with seven detail controllers, each keyed by its caption. OnInitialize subscribes to events
 * from the map and the form, then builds the tab view. It picks the starting controller from the
 * saved tab setting and docks that controller's detail controls around the map. Switching tabs
 * swaps the active controller and re-initializes it against the one lazily created context
 * session. Linking product items to labels turns the selected elements into compositions. Closing
 * saves layouts and settings, and Dispose releases the tracked detail controls and the session.
 */
using DevExpress.XtraDiagram.Utils;
using Ninject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using static MoreLinq.Extensions.ForEachExtension;
using TextContent = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationLibraryController :
        ProductConfigurationBaseController<ILibraryProduct, IProductConfigurationLibraryForm>
    {
        /// <summary>
        /// Collects the shared controllers and services. It also connects attribute relation edits
        /// to the active details controller, which only exists after BuildTabViewUC has run.
        /// </summary>
        public ProductConfigurationLibraryController(
            IProductConfigurationDependencies dependencies,
            IProductConfigurationMapLibraryController productConfigurationMapController,
            IProductConfigurationLibraryForm productConfigurationForm,
            IProductConfigurationCompositionService compositionService,
            IProductConfigurationSessionHelper productConfigurationSessionHelper,
            IUserControlHelper userControlHelper)
            : base(productConfigurationMapController, productConfigurationForm)
        {
            // Keys are controller captions, filled in InitializeTabPages. Tab pages are named with
            // the same captions, so a selected tab can be mapped back to its controller.
            fControllerDictionary = new Dictionary<string, IProductConfigurationDetailsBaseController>();
            // Collects every detail control ever docked, so that OnClosing can save each one's
            // layout and Dispose can dispose each one, not just the current tab's controls.
            fLoadedDetails = new List<IBaseUC>();
            // Stays empty until InitializeActiveController reads the saved tab caption.
            fLastSelectedTabView = string.Empty;

            Guard.ArgumentNotNull(dependencies, nameof(IProductConfigurationDependencies));
            Guard.ArgumentNotNull(productConfigurationMapController,
                nameof(IProductConfigurationMapLibraryController));
            Guard.ArgumentNotNull(compositionService, nameof(IProductConfigurationCompositionService));
            Guard.ArgumentNotNull(productConfigurationSessionHelper,
                nameof(IProductConfigurationSessionHelper));
            Guard.ArgumentNotNull(userControlHelper, nameof(IUserControlHelper));
            fDependencies = dependencies;
            fProductConfigurationMapController = productConfigurationMapController;
            fCompositionService = compositionService;
            fUserControlHelper = userControlHelper;
            // Tags the attribute relations controller with the form id of the attribute relations
            // form.
            fDependencies.AttributeRelationsController.FormTag = (int)TmForms.AttributeRelationsForm;
            fDependencies.AttributeRelationsController.LookUpRelationEdited +=
                AttributeRelationsController_LookUpRelationEdited;
        }

        /// <summary>
        /// After a relation edit, the active tab's attribute property view is refreshed so it shows
        /// the changed lookup relation.
        /// </summary>
        private void AttributeRelationsController_LookUpRelationEdited(object sender, EventArgs e) =>
            fActiveProductDetailsController.RefreshAttributePropertyView();

        /// <summary>
        /// Creates one context session on first access and reuses it for every tab.
        /// DisposeContextSession nulls the field, so a later access builds a fresh session.
        /// </summary>
        protected override IContextSession ContextSession => fContextSession ?? (fContextSession = BusinessServices.Data.CreateNewContextSession());

        /// <summary>
        /// Loads the current ProductStructure into the active tab, if one exists yet. The attribute
        /// relation button is enabled for root library products, and also when the structure is not
        /// an ILibraryProduct, because the null check falls back to true.
        /// </summary>
        protected override void OnSetProduct(IProductStructureBase productStructure)
        {
            fActiveProductDetailsController?.LoadProductDetails(ProductStructure);
            ProductConfigurationForm.EnabledAttributeRelationButton((productStructure as ILibraryProduct)?.IsRoot ?? true);
        }

        protected override void OnInitialize()
        {
            // Base initialization runs before any event subscription or tab view construction.
            base.OnInitialize();

            // The form button uses the overload without items, so the relation form opens with an
            // empty attribute list.
            ProductConfigurationForm.AddShowAttributeRelationButton(ActiveProductDetailsControllerShowAttributeRelations);
            fProductConfigurationMapController.OnConfigurationElementRemoved += ProductConfigurationMapController_OnConfigurationElementRemoved;
            fProductConfigurationMapController.OnLinkProductItemToLabels += ProductConfigurationMapController_OnLinkProductItemToLabels;
            fProductConfigurationMapController.AcceptRecords += ProductConfigurationMapController_AcceptRecords;
            fProductConfigurationMapController.SetRecordLink += ProductConfigurationMapController_SetRecordLink;
            fProductConfigurationMapController.RefreshPropertiesView += ProductConfigurationMapControllerRefreshPropertiesView;
            // The same handler guards selection list editing whether the map or the attribute tab
            // raises the request.
            fProductConfigurationMapController.CanManageSelectionLists += CanManageSelectionLists;

            ProductConfigurationForm.RestoreLayout += ProductConfigurationFormRestoreLayout;
            ProductConfigurationForm.FormClosing += ProductConfigurationFormClosing;

            // Tab view construction also picks the active controller and docks its details, so the
            // map events above can only reach a controller after this point.
            var tabView = BuildTabViewUC();
            AddControl(tabView);
        }

        protected override string GetProductIdAsPath()
        {
            // Joins the product id of each level of the structure with " >> ". Every node is cast
            // to IProductRelatable.
            var name = ProductStructure.GetPath(x => ((IProductRelatable)x).Product?.Id, " >> ");

            // Keeps only the last 100 characters behind "...". For example, a 130-character path
            // becomes "..." plus characters 30 to 129, 103 characters in all. A null path is
            // returned unchanged.
            return name?.Length > 100
                ? $"...{name.Substring(name.Length - 100, 100)}"
                : name;
        }

        private void ProductConfigurationMapControllerRefreshPropertiesView(object sender, EventArgs e)
        {
            fDependencies.ProductConfigurationDetailsAttributeController.RefreshViews();
        }

        private void ProductConfigurationFormRestoreLayout(object sender, EventArgs e)
        {
            // Restores the original layout using the view info of the tab currently shown.
            fApplicationContentUC.ResetUserSettingsAndRestoreOriginalLayout(true, fActiveViewInfo);
        }

        private void ProductConfigurationFormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets the map controller run its closing work before the form closes.
            fProductConfigurationMapController.MapClosing();
        }

        private void ProductConfigurationMapController_OnLinkProductItemToLabels(
            object sender,
            LinkProductItemEventArgs e) => LinkItemToLabels(e.ProductItems, e.ConfigurationElements);

        /// <summary>
        /// With exactly one selected element, it finds the matching instances in the product
        /// configuration by GlobalId and links them directly. With several, the user picks from a
        /// deduplicated list in a popup. With none, nothing happens.
        /// </summary>
        private void LinkItemToLabels(
            IEnumerable<IFentavexBase> productItems,
            IReadOnlyCollection<IProductConfigurationElement> selectedElements)
        {
            if (selectedElements.Count == 1)
            {
                var elements = ProductStructure.ProductConfiguration.ProductConfigurationElements.Where(
                    e => selectedElements.Select(u => u.GlobalId).Contains(e.GlobalId));
                AddToComposition(productItems, elements);
            }
            else if (selectedElements.Count > 1)
            {
                ShowLinkProductItemToLabelsPopup(productItems, GetUniqueSelectedElements(selectedElements));
            }
        }

        private void ShowLinkProductItemToLabelsPopup(
            IEnumerable<IFentavexBase> productItems,
            IReadOnlyCollection<IProductConfigurationElement> uniqueSelectedElements)
        {
            // The form is disposed when the method returns, whatever the dialog result.
            using var linkProductItemToLabelsForm =
                BuildLinkProductItemToLabelsForm(TmForms.LinkProductItemToLabelForm);

            // Keeps the popup open until at least one label is chosen.
            linkProductItemToLabelsForm.CanClosePopup += PopupFormCanClosePopup;
            // Stored in a field so PopupFormCanClosePopup can inspect the current choice.
            fLinkProductItemToLabelsUC =
                BuildLinkProductItemToLabelsUC(uniqueSelectedElements);
            linkProductItemToLabelsForm.AddUserControl(fLinkProductItemToLabelsUC);

            // Compositions are only created when the user confirms with OK.
            if (linkProductItemToLabelsForm.ShowDialog() == DialogResult.OK)
            {
                // SelectedElements holds GlobalIds, so the chosen ids are mapped back to the
                // element objects offered in the popup.
                var elements = uniqueSelectedElements
                    .Where(e => fLinkProductItemToLabelsUC.SelectedElements.Contains(e.GlobalId)).ToList();

                AddToComposition(productItems, elements);
            }

            // The user control is disposed whatever the dialog result. The field still refers to
            // it afterwards.
            fLinkProductItemToLabelsUC?.Dispose();
        }

        private static IReadOnlyCollection<IProductConfigurationElement> GetUniqueSelectedElements(
            IEnumerable<IProductConfigurationElement> selectedElements)
        {
            // Elements that share a definition id and value text are shown once, and the first of
            // each group is kept. For example, (D1,"A"), (D1,"A"), (D1,"B") becomes (D1,"A"),
            // (D1,"B"). Groups keep the order in which their keys first appear.
            return selectedElements.GroupBy(e => new { DefinitionId = e.ValueAttribute.DefinitionId, ValueAsText = e.ValueAttribute.ValueAsText })
                .Select(g => g.First())
                .ToList();
        }

        private void PopupFormCanClosePopup(object sender, CancelEventArgs e)
        {
            // Cancels the close when no control exists or no element is selected.
            e.Cancel = fLinkProductItemToLabelsUC == null || fLinkProductItemToLabelsUC.SelectedElements.IsNullOrEmpty();
        }

        private void AddToComposition(
            IEnumerable<IFentavexBase> sources,
            IEnumerable<IProductConfigurationElement> selectedElements)
        {
            // Each valid configuration leads to one bulk composition call, which receives the
            // whole source collection for that configuration.
            CreateValidConfigurations(selectedElements.ToEntityCollection())
                .ForEach(validConfiguration =>
                    fCompositionService.CreateBulkCompositions(ProductStructure.ProductConfiguration, validConfiguration, sources));

            // Afterwards the active tab refreshes its configuration items for the linked sources.
            fActiveProductDetailsController.RefreshSelectionConfigurationItems(sources);
        }

        /// <summary>
        /// Splits the selection into elements whose value attribute is a lookup and all other
        /// elements. Lookup elements are grouped by definition id and expanded with
        /// GetCombinations. Every non-lookup element is appended to each resulting list, and each
        /// list is then reordered to follow the original selection.
        /// </summary>
        private List<List<IProductConfigurationElement>> CreateValidConfigurations(
            ICollection<IProductConfigurationElement> selectedElements)
        {
            var allAttributeLookupListElements = selectedElements.Where(x => x.ValueAttribute is IProductConfigurationAttributeLookUp).ToList();
            var allNonAttributeLookupElements = selectedElements.Where(x => !(x.ValueAttribute is IProductConfigurationAttributeLookUp)).ToList();

            // Without lookup elements there is a single configuration, made of all the non-lookup
            // elements.
            if (allAttributeLookupListElements.IsNullOrEmpty())
            {
                return new List<List<IProductConfigurationElement>>() { allNonAttributeLookupElements };
            }

            var allAttributeLookupListsSortedByValueAttributeDefinitionId =
                SortAttributeLookupElementsByValueAttribute(allAttributeLookupListElements).GetCombinations();

            // Add changes the combination lists in place, so GetSortedTokens receives them with
            // the non-lookup elements already included.
            allAttributeLookupListsSortedByValueAttributeDefinitionId.ForEach(
                    tokenCombination => allNonAttributeLookupElements.ForEach(tokenCombination.Add));

            return GetSortedTokens(allAttributeLookupListsSortedByValueAttributeDefinitionId, selectedElements.ToList());
        }

        /// <summary>
        /// Sorts each list by the GlobalId position of its elements in the original selection. For
        /// example, selection [A, L1, B] with combination [L1, A, B] gives [A, L1, B]. An element
        /// not found gets index -1 and sorts first. OrderBy is stable, so equal indexes keep their
        /// order.
        /// </summary>
        private List<List<IProductConfigurationElement>> GetSortedTokens(
            IEnumerable<List<IProductConfigurationElement>> tokenCombinations, List<IProductConfigurationElement> selectedElements) =>
            tokenCombinations.Select(tokenCombination =>
                    tokenCombination.OrderBy(token => selectedElements.FindIndex(element => element.GlobalId == token.GlobalId)).ToList())
                .ToList();

        /// <summary>
        /// Buckets lookup elements by value attribute definition id, keeping the order in which
        /// each id first appears. For example, ids [D1, D2, D1] for e1, e2, e3 give [[e1, e3],
        /// [e2]]. The x[0] access cannot fail because every bucket is created with one element.
        /// </summary>
        private List<List<IProductConfigurationElement>> SortAttributeLookupElementsByValueAttribute(List<IProductConfigurationElement> allAttributeLookupListElements)
        {
            var sortedAttributeLookupElements = new List<List<IProductConfigurationElement>>();
            allAttributeLookupListElements.ForEach(element =>
            {
                var sortedAttributeLookupElementsByDefinitionId = sortedAttributeLookupElements.Find(x => x[0].ValueAttribute.DefinitionId == element.ValueAttribute.DefinitionId);

                if (sortedAttributeLookupElementsByDefinitionId is not null)
                {
                    sortedAttributeLookupElementsByDefinitionId.Add(element);
                }
                else
                {
                    sortedAttributeLookupElements.Add(new List<IProductConfigurationElement>() { element });
                }
            });

            return sortedAttributeLookupElements;
        }

        private void ProductConfigurationMapController_OnConfigurationElementRemoved(object sender, EventArgs e)
        {
            // After the map removes an element, the active tab reloads all its configuration
            // items.
            fActiveProductDetailsController.RefreshAllConfigurationItems();
        }

        /// <summary>
        /// Builds the content host, puts the configuration map in its content part under the map's
        /// user setting form name, and docks the detail controls from viewInfo. The host is kept in
        /// a field for later layout restore, detail replacement, saving and disposal.
        /// </summary>
        private IApplicationContentUC InitializeApplicationContentUC(IFormBase mainForm, ViewInfoDto viewInfo)
        {
            fApplicationContentUC = UserControlBuilder.BuildApplicationContent(mainForm);
            fApplicationContentUC.ShowContentInToContentPart(
                ConfigurationMapBaseUC.UserSettingFormName,
                ConfigurationMapBaseUC);
            fApplicationContentUC.ShowDetailsInToDock(viewInfo, true);
            fApplicationContentUC.Dock = DockStyle.Fill;
            // The initial tab's detail controls are tracked here. Later tabs add theirs in
            // TabView_OnTabPageChanged.
            fLoadedDetails.AddRange(viewInfo.DetailUCs);

            return fApplicationContentUC;
        }

        private ILinkProductItemToLabelsForm BuildLinkProductItemToLabelsForm(TmForms tmForm) => FormBuilder.BuildLinkProductItemToLabelsForm(tmForm);

        private IProductConfigurationLinkProductItemToLabelsUC BuildLinkProductItemToLabelsUC(
            IReadOnlyCollection<IProductConfigurationElement> elements) => UserControlBuilder.BuildProductConfigurationLinkProductItemToLabelsUC(elements);

        /// <summary>
        /// The order matters. The pages must first fill the caption dictionary, which
        /// InitializeActiveController searches. The active controller must then exist before its
        /// Initialize call produces the view info that the content host docks.
        /// </summary>
        private ISingleContentTabViewUC BuildTabViewUC()
        {
            var tabPages = InitializeTabPages();
            InitializeActiveController();
            fActiveViewInfo = fActiveProductDetailsController.Initialize(ContextSession);
            var applicationContentUC = InitializeApplicationContentUC(ProductConfigurationForm, fActiveViewInfo);
            var tabView = UserControlBuilder.BuildSingleContentTabView();
            tabView.InitializeTabPages(applicationContentUC, tabPages);
            // Selects the page matching the remembered caption.
            tabView.SelectTabPage(fLastSelectedTabView);
            // The handler is attached after SelectTabPage, so the initial selection is not handled
            // by TabView_OnTabPageChanged, whose work was already done above.
            tabView.OnTabPageChanged += TabView_OnTabPageChanged;

            return tabView;
        }

        private List<ISingleContentTabPage> InitializeTabPages()
        {
            // Dictionary.Add throws an ArgumentException if two controllers share a caption.
            fControllerDictionary.Add(fDependencies.ProductConfigurationDetailsAttributeController.Caption, fDependencies.ProductConfigurationDetailsAttributeController);
            fControllerDictionary.Add(fDependencies.ProductConfigurationDetailsProductInterfaceController.Caption, fDependencies.ProductConfigurationDetailsProductInterfaceController);
            fControllerDictionary.Add(fDependencies.ProductConfigurationDetailsIoController.Caption, fDependencies.ProductConfigurationDetailsIoController);
            fControllerDictionary.Add(fDependencies.ProductConfigurationDetailsDocumentController.Caption, fDependencies.ProductConfigurationDetailsDocumentController);
            fControllerDictionary.Add(fDependencies.ProductConfigurationDetailsLogicalController.Caption, fDependencies.ProductConfigurationDetailsLogicalController);
            fControllerDictionary.Add(fDependencies.ProductConfigurationDetailsScadaController.Caption, fDependencies.ProductConfigurationDetailsScadaController);
            fControllerDictionary.Add(fDependencies.ProductConfigurationDetailsElectricalController.Caption, fDependencies.ProductConfigurationDetailsElectricalController);
            // Removal, relation and map events are handled for every tab controller, not only the
            // active one.
            fControllerDictionary.ForEach(c =>
            {
                c.Value.ConfigurationsRemoved += ActiveProductDetailsControllerRemoveProductItemsAndDefaultTokens;
                c.Value.ConfigurationRemoved += ActiveProductDetailsControllerRemoveProductItemFromComposition;
                c.Value.OnShowAttributeRelations += ActiveProductDetailsControllerShowAttributeRelations;
                c.Value.OnShowInConfigurationMap += OnShowInConfigurationMap;
            });
            // Only the attribute controller raises property change, reorder, removal check, delete
            // and selection list events.
            fDependencies.ProductConfigurationDetailsAttributeController.LibraryAttributePropertyChanged +=
                ProductConfigurationDetailsAttributeControllerLibraryAttributePropertyChanged;
            fDependencies.ProductConfigurationDetailsAttributeController.AfterReorderTreeListNodes += ProductConfigurationDetailsAttributeControllerAfterReorderTreeListNodes;
            fDependencies.ProductConfigurationDetailsAttributeController.CanRemoveElementFromConfiguration +=
                CanRemoveElementFromConfiguration;
            fDependencies.ProductConfigurationDetailsAttributeController.BeforeDeleteNodes += BeforeDeleteNodes;
            fDependencies.ProductConfigurationDetailsAttributeController.CanManageSelectionLists += CanManageSelectionLists;

            // Each page name is the controller caption, matching the dictionary keys, and the list
            // order is the tab order.
            var tabPages = new List<ISingleContentTabPage>
            {
                new SingleContentTabViewUC.TabPage
                {
                    Name = fDependencies.ProductConfigurationDetailsAttributeController.Caption,
                    Image = ImageService.GetImageByTypeDisplayString("Attribute"),
                },
                new SingleContentTabViewUC.TabPage
                {
                    Name = fDependencies.ProductConfigurationDetailsProductInterfaceController.Caption,
                    Image = ImageService.GetImageByTypeDisplayString("ProductInterface"),
                },
                new SingleContentTabViewUC.TabPage
                {
                    Name = fDependencies.ProductConfigurationDetailsIoController.Caption,
                    Image = ImageService.GetImageByTypeDisplayString("Io"),
                },
                new SingleContentTabViewUC.TabPage
                {
                    Name = fDependencies.ProductConfigurationDetailsDocumentController.Caption,
                    Image = ImageService.GetImageByTypeDisplayString("Document"),
                },
                new SingleContentTabViewUC.TabPage
                {
                    Name = fDependencies.ProductConfigurationDetailsLogicalController.Caption,
                    Image = ImageService.GetImageByTypeDisplayString("Logical"),
                },
                new SingleContentTabViewUC.TabPage
                {
                    Name = fDependencies.ProductConfigurationDetailsScadaController.Caption,
                    Image = ImageService.GetImageByTypeDisplayString("Scada"),
                },
                new SingleContentTabViewUC.TabPage
                {
                    Name = fDependencies.ProductConfigurationDetailsElectricalController.Caption,
                    Image = ImageService.GetImageByTypeDisplayString("Electrical"),
                },
            };

            return tabPages;
        }

        /// <summary>
        /// When no session has been created yet or there are no pending changes, editing proceeds
        /// without a question. Otherwise any answer except Yes cancels the request, and Yes commits
        /// all changes first.
        /// </summary>
        private void CanManageSelectionLists(object sender, CancelEventArgs e)
        {
            if (fContextSession?.HasChanges() != true)
            {
                return;
            }

            if (FormDialog.ShowQuestionDialog(TextContent.GetString("Question_SaveChangesBeforeEditingSelectionList")) !=
                DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            CommitAllChanges();
        }

        /// <summary>
        /// Removes the configuration elements for each deleted item of type IFentavexBase, then
        /// refreshes the map view model once after all of them.
        /// </summary>
        private void BeforeDeleteNodes(object sender, ItemsEventArgs<IType> e)
        {
            e.Items.OfType<IFentavexBase>().ForEach(item =>
            {
                fProductConfigurationMapController.RemoveProductConfigurationElements(item);
            });

            fProductConfigurationMapController.UpdateViewModel(true);
        }

        private void CanRemoveElementFromConfiguration(object sender, CheckCanRemoveFromConfigurationEventArgs e)
        {
            // Removal is decided by the map controller for the single item in the event.
            e.CanRemove = fProductConfigurationMapController.CanRemoveElementFromConfiguration(e.Item);
        }

        private void OnShowInConfigurationMap(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            // Only a single item can be shown in the map, so any other count is ignored.
            if (e.Items.Count() != 1)
            {
                return;
            }

            fProductConfigurationMapController.ShowProductItemTokensInConfigurationMap(e.Items.Single());
        }

        private void ProductConfigurationDetailsAttributeControllerAfterReorderTreeListNodes(object sender, EventArgs e)
        {
            // Reordered attribute nodes are reflected by rebuilding the map view model.
            fProductConfigurationMapController.UpdateViewModel(true);
        }

        private void ProductConfigurationDetailsAttributeControllerLibraryAttributePropertyChanged(object sender, EventArgs e)
        {
            fProductConfigurationMapController.UpdateViewModel(true);
        }

        /// <summary>
        /// Uses the saved tab caption and falls back to the attribute controller when the caption
        /// is not a key, for example when a stored caption no longer matches any controller.
        /// </summary>
        private void InitializeActiveController()
        {
            fLastSelectedTabView = GetLastSelectedTabViewFromUserSettingsOrDefault();
            // On a miss TryGetValue sets the field to null, so the fallback assignment is
            // required.
            if (!fControllerDictionary.TryGetValue(fLastSelectedTabView, out fActiveProductDetailsController))
            {
                fActiveProductDetailsController = fDependencies.ProductConfigurationDetailsAttributeController;
            }
        }

        /// <summary>
        /// Returns false when no active controller exists, so nothing is accepted.
        /// </summary>
        private bool ProductConfigurationMapController_AcceptRecords(object sender, AcceptObjectsEventArgs e) =>
            fActiveProductDetailsController?.Accept(sender, e) ?? false;

        private void ProductConfigurationMapController_SetRecordLink(object sender, SetLinkEventArgs e)
        {
            fActiveProductDetailsController?.Link(sender, e);
        }

        private void ActiveProductDetailsControllerRemoveProductItemsAndDefaultTokens(object sender,
            ItemsEventArgs<IFentavexBase> e)
        {
            // The removed items are copied into a list before the map controller processes them.
            fProductConfigurationMapController.RemoveProductItemsAndDefaultTokens(e.Items.ToList());
        }

        private void ActiveProductDetailsControllerRemoveProductItemFromComposition(IFentavexBase fentavexBase, ConfigurationEditConfigurationRemovedEventArgs e)
        {
            // The removed token's value is passed as text, together with the item that raised the
            // event.
            fProductConfigurationMapController.RemoveProductItemFromComposition(e.Token.Value.ToString(), fentavexBase);
        }

        private void ActiveProductDetailsControllerShowAttributeRelations(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            ShowAttributeRelations(e.Items);
        }

        private void ActiveProductDetailsControllerShowAttributeRelations(object sender, EventArgs eventArgs)
        {
            // Used when no item context exists, so the relation form starts without preselected
            // attributes.
            ShowAttributeRelations(new List<IFentavexBase>());
        }

        private void ShowAttributeRelations(IEnumerable<IFentavexBase> items)
        {
            // Converts the items to plain objects, and a null sequence becomes an empty list.
            var libraryAttributes = items?.OfType<object>().ToList() ?? new List<object>();
            fDependencies.AttributeRelationsController.ShowAttributeRelationForm((ProductStructure as IProductRelatable).Product, libraryAttributes);
            // Refreshes the property view so any relation changes made in the form are shown.
            fActiveProductDetailsController.RefreshAttributePropertyView();
        }

        protected override void OnSelectedConfigurationElementsChanged(IEnumerable<IProductConfigurationElement> configurationElements)
        {
            // Keeps the selection so a tab switch can pass it on to the newly active controller.
            fSelectedProductConfigurationElements = configurationElements;
            fActiveProductDetailsController.SetSelectedProductConfigurationElements(ProductStructure?.ProductConfiguration, fSelectedProductConfigurationElements);
        }

        private void TabView_OnTabPageChanged(object sender, SingleTabPageChangedEventArgs e)
        {
            // TryGetValue writes straight into the field, so an unknown page name leaves the
            // active controller null and the handler stops.
            if (!fControllerDictionary.TryGetValue(e.TabPage.Name, out fActiveProductDetailsController))
            {
                return;
            }

            // The new controller refreshes its data, becomes the remembered tab and is initialized
            // with the shared session. Its detail controls then replace the docked ones, and it
            // receives the current product and selection.
            fActiveProductDetailsController.RefreshProductDetailsData();
            fLastSelectedTabView = fActiveProductDetailsController.Caption;
            fActiveViewInfo = fActiveProductDetailsController.Initialize(ContextSession);
            fApplicationContentUC.ReplaceDetailsInToDock(fActiveViewInfo.DetailUCs);
            fActiveProductDetailsController.LoadProductDetails(ProductStructure);
            fActiveProductDetailsController.SetSelectedProductConfigurationElements(
                ProductStructure?.ProductConfiguration,
                fSelectedProductConfigurationElements);
            // Adds only detail controls not yet tracked, so each one is saved and disposed once.
            foreach (var detail in fActiveViewInfo.DetailUCs)
            {
                if (fLoadedDetails.Contains(detail) == false)
                {
                    fLoadedDetails.Add(detail);
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Nothing is saved when closing has already been cancelled.
            if (e.Cancel)
            {
                return;
            }

            fApplicationContentUC?.SaveLayoutSettings();
            // Layouts of every detail control docked during the session are saved, including those
            // of tabs no longer shown.
            fLoadedDetails.ForEach(x => x.SaveLayoutSettings());
            SetConfigurationUserSetting();
        }

        private void SetConfigurationUserSetting()
        {
            // This caption is read back by GetLastSelectedTabViewFromUserSettingsOrDefault when
            // the window opens next time.
            BusinessServices.UserSetting.Set("SelectedProductConfigurationTab",
                fLastSelectedTabView);
            // A save clears the remembered library product, and a forced close stores its definition id. Any
            // other closing type throws.
            switch (ProductConfigurationForm.ClosingType)
            {
                case ClosingType.Save:
                    BusinessServices.UserSetting.Set("SelectedLibraryProductConfiguration",
                        string.Empty);
                    break;
                case ClosingType.Forced:
                    // With no product structure the stored value is null.
                    BusinessServices.UserSetting.Set("SelectedLibraryProductConfiguration",
                        ProductStructure?.DefinitionId.ToString());
                    break;
                default:
                    throw new NotSupportedException(
                        $"The following {nameof(ClosingType)} is not supported: '{Enum.GetName(typeof(ClosingType), ProductConfigurationForm.ClosingType)}'.");
            }
        }

        private string GetLastSelectedTabViewFromUserSettingsOrDefault()
        {
            var lastSelectedTabView = BusinessServices.UserSetting.GetSetting("SelectedProductConfigurationTab");

            // A missing or empty setting falls back to the attribute tab.
            if (lastSelectedTabView.IsNullOrEmpty())
            {
                lastSelectedTabView = fDependencies.ProductConfigurationDetailsAttributeController.Caption;
            }

            return lastSelectedTabView;
        }

        public override bool SaveChangesAndProceed()
        {
            // Uses the localized product label as the item name in the question text.
            return SaveChangesAndProceed(TextContent.GetString("Gridheader_Product"));
        }

        private bool SaveChangesAndProceed(string itemName)
        {
            // Pending edits in the active tab are written first, so HasChanges can take them into
            // account.
            SavePotentialLastChanges();
            // Without changes the caller proceeds without any dialog.
            if (ContextSession?.HasChanges() != true)
            {
                return true;
            }

            // Cancel stops the caller. Yes commits and sets the form result to OK. No discards and
            // sets it to No. Any other result still returns true.
            switch (FormDialog.ShowQuestionSaveDiscardCancelDialog(ProductConfigurationForm,
                TextContent.GetString("Question_SaveDiscardOrCancelChanges", itemName)))
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    CommitAllChanges();
                    ProductConfigurationForm.SetDialogResult(DialogResult.OK);
                    break;
                case DialogResult.No:
                    CancelAllChanges();
                    ProductConfigurationForm.SetDialogResult(DialogResult.No);
                    break;
            }

            return true;
        }

        private void SavePotentialLastChanges()
        {
            var details = fActiveProductDetailsController.GetDetails();
            // Last modifications are saved only when the details report modified data.
            if (fUserControlHelper.DataIsModified(details))
            {
                fUserControlHelper.SaveLastModifications(details);
            }
        }

        protected override void CancelAllChanges()
        {
            base.CancelAllChanges();
            // After the base discard, compositions and elements are reloaded so the configuration
            // no longer holds discarded edits.
            ProductStructure?.ProductConfiguration.RefreshProductConfigurationCompositions();
            ProductStructure?.ProductConfiguration.RefreshProductConfigurationElements();
        }

        protected override void Dispose(bool disposing)
        {
            // The base disposal runs first. Then every tracked detail control and the content host
            // are disposed, the list is cleared and the session is released.
            base.Dispose(disposing);

            UserControlHelper.DisposeUserControls(fLoadedDetails);
            fApplicationContentUC?.Dispose();
            fLoadedDetails.Clear();

            DisposeContextSession();
        }

        private void DisposeContextSession()
        {
            fContextSession?.Dispose();
            // Clearing the field makes ContextSession create a new session if it is accessed
            // again.
            fContextSession = null;
        }
    }
}
