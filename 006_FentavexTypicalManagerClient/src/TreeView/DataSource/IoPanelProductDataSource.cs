/*
 * Loads a project's IO panel product tree from the IO panel service, wraps it, prunes it, and
 * keeps it for the tree view to query by presentation type. ReadAll must run first; before that
 * the query methods see an empty list, and each later call replaces the stored list. Pruning drops
 * project product nodes that have no product id and no remaining children. It works bottom-up, so
 * a parent emptied by pruning can be dropped too. The queries look only at top-level wrappers.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.TreeView.DataSource
{
    internal class IoPanelProductDataSource
    {
        private       IIoPanelService                fIoPanelService;
        private List<IoPanelProductWrapper> fProducts = new List<IoPanelProductWrapper>();

        public IoPanelProductDataSource()
        {
        }

        /// <summary>
        /// The service is resolved on first use and then cached in the field.
        /// </summary>
        private IIoPanelService IoPanelService => fIoPanelService ?? (fIoPanelService = ServiceLocator.Resolve<IIoPanelService>());

        internal void ReadAll(Project project)
        {
            using (var ctx = Logger.BeginMethod(Logger.Category.TreeView, "IoPanelProductDataSource-ReadAll"))
            {
                ctx.AddContextItem("IoReferenceOid", string.Empty);
                List<IoPanelProductDto>     dtos         = IoPanelService.GetIoPanelStructure(project.Oid);
                List<IoPanelProductWrapper> wrapper      = DtoToWrapper(dtos);
                // Iterating a copy lets top-level entries be removed from the list inside the
                // loop.
                foreach (IoPanelProductWrapper topLevelProduct in wrapper.ToList())
                {
                    // Filtering changes the wrapper's children in place; the return value only
                    // says whether the top-level node itself survives.
                    IoPanelProductWrapper filteredProduct = FilterProductsWithoutId(topLevelProduct);
                    if (IsTopLevelProductRemoved(filteredProduct))
                    {
                        wrapper.Remove(topLevelProduct);
                    }
                }

                // The list is stored only after pruning, so the stored list holds only the pruned
                // tree.
                fProducts = wrapper;
                ctx.AddContextItem("ReadElementP&IDs", null);
            }
        }

        internal IEnumerable<IoPanelProductWrapper> GetProjectProducts()
        {
            return fProducts.Where(w => w.GuiPresentationType == GuiPresentationType.ProjectProduct);
        }

        internal IEnumerable<IoPanelProductWrapper> GetProjectModuleIos()
        {
            return fProducts.Where(w => w.GuiPresentationType == GuiPresentationType.ProjectModuleIO);
        }

        internal IEnumerable<IoPanelProductWrapper> GetHardwareProducts()
        {
            return fProducts.Where(w => w.GuiPresentationType == GuiPresentationType.Hardware);
        }

        internal bool HasHardware()
        {
            return fProducts.Any(w => w.GuiPresentationType == GuiPresentationType.Hardware);
        }

        private List<IoPanelProductWrapper> DtoToWrapper(List<IoPanelProductDto> structuredDtos)
        {
            List<IoPanelProductWrapper> wrappers = new List<IoPanelProductWrapper>();
            // A null child list is treated as empty, so leaves and a null service result both give
            // an empty list.
            foreach (IoPanelProductDto dtoTopLevelProduct in (structuredDtos ?? new List<IoPanelProductDto>()))
            {
                IoPanelProductWrapper wrapper = new IoPanelProductWrapper(dtoTopLevelProduct);

                wrapper.Children.AddRange(DtoToWrapper(dtoTopLevelProduct.Children));
                wrappers.Add(wrapper);
            }

            return wrappers;
        }

        private IoPanelProductWrapper FilterProductsWithoutId(IoPanelProductWrapper wrapper)
        {
            if (wrapper.Children.Any())
            {
                // Children are filtered first, recursively; for example, a project product without
                // a product id whose only child is the same kind of node loses that child and is
                // then removed itself.
                List<IoPanelProductWrapper> filterdList = wrapper.Children.Select(FilterProductsWithoutId).Where(c => c != null).ToList();
                wrapper.Children.Clear();
                wrapper.Children.AddRange(filterdList);
            }

            // A node is dropped only when it is a project product, its ProductId is null and it
            // has no children left; nodes of other presentation types are always kept.
            if (IsProjectProductWithoutProduct(wrapper) && !wrapper.Children.Any())
            {
                return null;
            }

            return wrapper;
        }

        private bool IsProjectProductWithoutProduct(IoPanelProductWrapper wrapper)
        {
            return wrapper.GuiPresentationType == GuiPresentationType.ProjectProduct && wrapper.ProductId == null;
        }

        private bool IsTopLevelProductRemoved(IoPanelProductWrapper topLevelProduct)
        {
            return topLevelProduct == null;
        }
    }
}
