/*
 * Drives the attributes page of a product configuration detail tree and adds value-set handling on
 * top of the shared base controller. In the ConfigurationTokens column, rows whose event sender is
 * a value-set placeholder get a grid lookup of value sets, and all other rows get a token editor.
 * The lookup is built on the first placeholder edit, and the delete handlers are attached at that
 * same moment, so deletes only go through value-set unlinking after such an edit. Value sets are
 * unlinked through the value-set helper against the library product's product, and other linked
 * objects through the business linker.
 */
namespace Fentavex.TypicalManager.Client.Controllers;

using Castle.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

internal class ProductDetailTreeAttributesController: ProductDetailTreeBaseController, IProductDetailTreeAttributesController
{
    private readonly IProductDetailDisplayFieldsBuilder fDisplayFieldsBuilder;
    private readonly IValueSetLookUpDisplayFieldsBuilder fValueSetLookUpDisplayFieldsBuilder;
    private readonly IValueSetService fValueSetService;
    private readonly IUserControlBuilder fUserControlBuilder;
    /// <summary>
    /// Built lazily and reused for every later placeholder edit; once it is non-null, the delete
    /// handlers have already been subscribed, so they are attached only once.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit fValueSetLookUp;

    public event EventHandler? OnValueSetUnlinked;

    private IValueSetHelper ValueSetHelper { get; }

    /// <summary>
    /// The display fields builder goes to the base controller and is also kept here for the
    /// attribute-specific field list.
    /// </summary>
    public ProductDetailTreeAttributesController(IProductDetailDisplayFieldsBuilder displayFieldsBuilder, IValueSetLookUpDisplayFieldsBuilder valueSetLookUpDisplayFieldsBuilder, IProductConfigurationCompositionProvider compositionProvider, ITreeViewProductDetailsAttributes treeViewProductDetails, IProductConfigurationDetailContextMenuExtender detailContextMenuExtender, IValueSetService valueSetService, IUserControlBuilder userControlBuilder, IValueSetHelper valueSetHelper, IRowHeightCalculator rowHeightCalculator)
        : base(displayFieldsBuilder, compositionProvider, treeViewProductDetails, detailContextMenuExtender, rowHeightCalculator)
    {
        fDisplayFieldsBuilder = Check.NotNull<IProductDetailDisplayFieldsBuilder>(displayFieldsBuilder, "IProductDetailDisplayFieldsBuilder");
        fValueSetLookUpDisplayFieldsBuilder = Check.NotNull<IValueSetLookUpDisplayFieldsBuilder>(valueSetLookUpDisplayFieldsBuilder, "IValueSetLookUpDisplayFieldsBuilder");
        fValueSetService = Check.NotNull<IValueSetService>(valueSetService, "IValueSetService");
        fUserControlBuilder = Check.NotNull<IUserControlBuilder>(userControlBuilder, "IUserControlBuilder");
        ValueSetHelper = Check.NotNull<IValueSetHelper>(valueSetHelper, "IValueSetHelper");
    }

    protected override ProductConfigurationType GetPageType()
    {
        return ProductConfigurationType.Attributes;
    }

    protected override void TreeViewProductDetailsOnBeforeTreeSetCellValue(object sender, Fentavex.TypicalManager.Common.UI.Events.BeforeTreeSetCellValueEventArgs e)
    {
        // Cell values on this page are set without asking the user to confirm a delete.
        e.ShowDeleteQuestion = false;
    }

    protected override List<GridField> GetProductDetailDisplayFields()
    {
        return fDisplayFieldsBuilder.GetProductDetailAttributeDisplayFields(IsReadonly);
    }

    protected override void ProductDetailsUCOnCustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
    {
        // Every other column keeps its default editor.
        if (e.Column.FieldName != "ConfigurationTokens")
        {
            return;
        }
        // A placeholder row gets the lookup in place of the token editor, and the base handler is
        // skipped.
        if (sender is IValueSetPlaceHolder)
        {
            HandleValueSetNodeCellEdit(e);
            return;
        }
        e.RepositoryItem = ProductDetailsUC.TreeController.CreateTokenEdit();
        base.ProductDetailsUCOnCustomNodeCellEdit(sender, e);
    }

    private void HandleValueSetNodeCellEdit(DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
    {
        if (fValueSetLookUp == null)
        {
            GridFieldLookupData valueSetLookUpGridField = CreateGridField();
            ProductDetailsUC.CustomDeleteNodes += CustomDeleteNodes;
            ProductDetailsUC.TreeController.OnEditorDeleteButtonClick += OnEditorDeleteButtonClick;
            DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit gridLookup = ProductDetailsUC.TreeController.CreateGridLookup(valueSetLookUpGridField);
            fValueSetLookUp = gridLookup;
        }
        // The cached editor is shared, so its read-only state is reapplied from the current
        // IsReadonly on every edit.
        fValueSetLookUp.ReadOnly = IsReadonly;
        e.RepositoryItem = fValueSetLookUp;
    }

    private GridFieldLookupData CreateGridField()
    {
        IGridLookUpUC uc = GetValueSetLookUpGrid();
        // Rows are shown by their Name field.
        return new GridFieldLookupData(uc.GridView, uc.DataSource, null, "Name");
    }

    private IGridLookUpUC GetValueSetLookUpGrid()
    {
        return fUserControlBuilder.BuildLookUpGrid(fValueSetLookUpDisplayFieldsBuilder.GetValueSetLookUpDisplayFields(), GetAllValueSets());
    }

    private IEnumerable<IValueSet> GetAllValueSets()
    {
        return fValueSetService.GetValueSets(GetCompanyStandardFromLibraryProduct(LibraryProduct), ContextSession, false);
    }

    /// <summary>
    /// Climbs the parent chain and returns the first company standard found; for example, a product
    /// without one whose parent has standard S yields S. Returns null if no product in the chain
    /// has one.
    /// </summary>
    private ICompanyStandard? GetCompanyStandardFromLibraryProduct(ILibraryProduct product)
    {
        ILibraryProduct? current = product;
        while (current != null)
        {
            if (current.CompanyStandard != null)
            {
                return current.CompanyStandard;
            }
            current = current.Parent;
        }
        return null;
    }

    private void OnEditorDeleteButtonClick(object? sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        // Other editor buttons are ignored.
        if (e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
        {
            return;
        }
        // The selection is refreshed only when the helper reports that an unlink happened.
        if (ValueSetHelper.UnlinkValueSetFromModule(LibraryProduct.Product))
        {
            ProductDetailsUC.RefreshSelection();
        }
    }

    private void CustomDeleteNodes(object sender, EventArgs e)
    {
        List<IType> selection = ProductDetailsUC.GetSelectedItems<IType>();
        // Exactly one item must be selected; a null list or two selected value sets yields null
        // and falls through to an ordinary node delete.
        IType? selectedItem = selection?.Count == 1 ? selection[0] : null;
        if (!IsReadonly && (selectedItem is IValueSet || selectedItem is IValueSetPlaceHolder))
        {
            // A single selected value set or placeholder is unlinked from the module instead of
            // being deleted.
            ValueSetHelper.UnlinkValueSetFromModule(LibraryProduct.Product);
            return;
        }
        ProductDetailsUC.DeleteNodes();
    }

    protected override void UnlinkTreeObjects(List<IType> objects)
    {
        try
        {
            // EndUpdate sits in finally, so tree updates resume even if an unlink throws.
            ProductDetailsUC.BeginUpdate();
            foreach (ILinked unlinkable in objects.OfType<ILinked>())
            {
                // In read-only mode a value set takes the else branch and is unlinked through the
                // general linker like any other object.
                if (unlinkable is IValueSet && !IsReadonly)
                {
                    ValueSetHelper.UnlinkValueSetFromModule(LibraryProduct.Product);
                    // Raised once for each value set handled here, whatever the helper returns.
                    OnValueSetUnlinked?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    BusinessServices.Linker.UnLink(unlinkable.GetOwner(), unlinkable);
                }
            }
        }
        finally
        {
            ProductDetailsUC.EndUpdate();
        }
    }
}
