/*
 * Builds the tree list control that shows instance product details. Display fields come from the
 * injected builder and get sorting disabled, and icons are fetched by name from the image service
 * located at run time. Each call returns a newly created control.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Controllers.InstanceProductDetails;

namespace Fentavex.TypicalManager.Client.Helpers
{
    internal class InstanceProductDetailsControllerHelper : IInstanceProductDetailsControllerHelper
    {
        private readonly IInstanceProductDetailsDisplayFieldsBuilder fBuilder;

        public InstanceProductDetailsControllerHelper(IInstanceProductDetailsDisplayFieldsBuilder builder)
        {
            fBuilder = builder.ToXLocalValidationNotNull("IInstanceProductDetailsDisplayFieldsBuilder");
        }

        IBaseDBTreeListUC IInstanceProductDetailsControllerHelper.GetProductDetailTreeView()
        {
            // Sorting is disabled on the field definitions before Configure receives them.
            var displayFields = fBuilder.GetProductDetailDisplayFields();
            displayFields.DisableSorting();

            var images = GetProductDetailImageProject();
            var bdbTreeList = new Client.UserControls.Base.BaseDBTreeListUC();
            // The first Configure argument is passed as null; the panel button is hidden only
            // after configuration.
            bdbTreeList.Configure(null, displayFields, images);
            bdbTreeList.ShowPanelButton = false;

            return bdbTreeList;
        }

        private List<KeyValuePair<string, System.Drawing.Image>> GetProductDetailImageProject()
        {
            // The image service is resolved from ServiceLocator on each call instead of being
            // injected.
            var imageService = ServiceLocator.Get<IImageService>();
            // These names must match keys the image service knows; the returned name and image
            // pairs become the tree list's image set.
            return imageService.GetImageList(new[]
            {
                "Attribute",

                "Module I/O",
                "Logical module",
                "Scada module",
                "Electrical module",
                "Document module",

                "Selection Typical Electrical",
                "Selection Typical Logical",
                "Selection Typical Scada",
                "Selection Typical Document",
                "Typical variable",
                "Value set",
                "Selection Product Interface",
                "Selection Product Interface Attribute"
            });
        }
    }
}
