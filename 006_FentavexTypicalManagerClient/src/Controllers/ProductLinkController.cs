/*
 * Links source items to a product's owner and returns the links created. Attribute sources are
 * linked straight away. Module or product-interface sources first go through the product link
 * service, which turns them into link records. Those records are shown to the user in a validation
 * grid dialog and linked only if the user confirms. The sources in one call must all be of the
 * same kind, and empty or null input links nothing.
 */
namespace Fentavex.TypicalManager.Client.Controllers;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.Enum;

public partial class ProductLinkController : ClientControllerContext, IProductLinkController
{
    /// <summary>
    /// All four dependencies are required, and a null argument throws before any of them is stored.
    /// </summary>
    public ProductLinkController(ILinkerService linkService,
                                 IProductLinkService linkToProductService,
                                 IFormBuilder formBuilder,
                                 ICollectionValidateDisplayFieldsBuilder collectionValidateDisplayFieldsBuilder)
    {
        ThrowIf.Argument.IsNull(linkService, nameof(linkService));
        ThrowIf.Argument.IsNull(linkToProductService, nameof(linkToProductService));
        ThrowIf.Argument.IsNull(formBuilder, nameof(formBuilder));
        ThrowIf.Argument.IsNull(collectionValidateDisplayFieldsBuilder, nameof(collectionValidateDisplayFieldsBuilder));

        this.LinkerService = linkService;
        this.LinkToProductService = linkToProductService;
        this.FormBuilder = formBuilder;
        this.CollectionValidateDisplayFieldsBuilder = collectionValidateDisplayFieldsBuilder;
    }

    private ILinkerService LinkerService { get; }
    private IFormBuilder FormBuilder { get; }

    private ICollectionValidateDisplayFieldsBuilder CollectionValidateDisplayFieldsBuilder { get; }
        
    public IList<ILinked> LinkNewSourcesToProduct(IProduct product, ILinkedOwner owner, IEnumerable<ILinked> sources, int sequenceNumber)
    {
        // Null sources become an empty list. The list is built once so the type checks below do
        // not enumerate the input again.
        List<ILinked> linkedSources = sources?.ToList() ?? [];
        if (linkedSources.IsNullOrEmpty())
        {
            // Nothing to link, so an empty list is returned without calling any service.
            return [];
        }

        // All sources must share one base kind. For example, one attribute with one module fails
        // all three `All` checks and throws.
        ThrowIf.Argument.IsFalse(linkedSources.All(x => x is IAttributeBase)
                                 || linkedSources.All(x => x is IModuleBase)
                                 || linkedSources.All(x => x is IProductInterface),
                                 $"Cannot link list of sources from different base classes");

        // Attributes skip the link service and the validation dialog and are linked directly.
        if (linkedSources.All(x => x is IAttributeBase))
        {
            return LinkSource(owner, linkedSources, sequenceNumber);
        }

        // Create Validation Collection List
        List<ILinkFentavexBaseToProductDto> linkDtos = new List<ILinkFentavexBaseToProductDto>(
            this.LinkToProductService.LinkItemsToProduct(linkedSources.OfType<IFentavexBase>(), product));

        // If the service produces no link records, no form is shown and nothing is linked.
        if (linkDtos.IsNullOrEmpty())
        {
            return [];
        }

        // Validation Form
        using ICollectionValidateForm form =
            this.FormBuilder.BuildCollectionValidateForm(TmForms.LinkModuleToProduct);

        // Get field list
        List<GridField> fields = this.CollectionValidateDisplayFieldsBuilder.GetCollectionValidateDisplayFields();

        // Initialize grid to be validated
        form.BaseGridUC.GridController.Configure(linkDtos, fields);

        // The result depends on how the user closes the validation dialog.
        return ShowDialogForm(form, owner, linkDtos, sequenceNumber);
    }

    private IList<ILinked> ShowDialogForm(ICollectionValidateForm form,
                                          ILinkedOwner owner,
                                          IList<ILinkFentavexBaseToProductDto> linkDtos,
                                          int sequenceNumber)
    {
        // Any open progress dialog is closed before the modal validation form is shown.
        DialogProgress.CloseForm();
        IList<ILinked> result;
        if (form.ShowDialog() == DialogResult.OK)
        {
            // Progress is shown only while linking runs. The `finally` block closes it even if the
            // linker throws.
            DialogProgress.ShowForm(WaitAction.Link);
            try
            {
                result = LinkSource(owner, linkDtos, sequenceNumber);
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }
        else
        {
            // Any dialog result other than OK links nothing and returns an empty list.
            return [];
        }

        return result;
    }

    private IList<ILinked> LinkSource(ILinkedOwner owner, IEnumerable<ILinked> sources, int sequenceNumber)
    {
        // The sources are copied into a list and passed with the owner and sequence number to the
        // linker service. The link records from the dialog path reach this method as `ILinked`
        // items.
        return this.LinkerService.Link(owner, sources.ToList(), sequenceNumber);
    }
}
