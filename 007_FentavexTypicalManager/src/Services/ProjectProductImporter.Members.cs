namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

    internal sealed partial class ProjectProductImporter
    {
        /// <summary>
        /// The structure id of a project product is its parent's id followed by its own structure code; the nodes below follow.
        /// </summary>
        internal static void UpdateStructure(ProjectProduct projectProduct)
        {
            if (IsStructureIdUpdateLocked) return;
            var parentId = projectProduct.GetParentStructure()?.StructureId;
            projectProduct.SetStructureId(string.IsNullOrEmpty(parentId) ? projectProduct.StructureCode : parentId + "." + projectProduct.StructureCode);
            foreach (var child in projectProduct.GetChildStructures()) child.UpdateStructure();
        }

        /// <summary>
        /// The tag structure format a new tag of the project takes: the project's default one, else its first.
        /// </summary>
        internal static TagStructureFormat CreateTagStructureFormat(ProjectProduct projectProduct, string code, string id)
        {
            var formats = projectProduct.RootProject?.TagStructureFormats;
            return formats?.FirstOrDefault(f => f.Default) ?? formats?.FirstOrDefault();
        }

        /// <summary>
        /// The project product takes the name, extra name and structure code of the library product it came from.
        /// </summary>
        public void LinkProjectProduct(ProjectProduct product, LibraryProduct previous)
        {
            if (previous == null) return;
            product.ProductName = previous.ProductName;
            product.ProductNameExtra = previous.ProductNameExtra;
            product.StructureCode = previous.StructureCode;
            UpdateStructure(product);
        }

        public IEnumerable<IProjectProduct> GetProjectProducts(IProject typicalProject)
            => (typicalProject as Project)?.ProjectProducts.Cast<IProjectProduct>() ?? Enumerable.Empty<IProjectProduct>();

        public void DeleteProjectProduct(ProjectProduct product)
        {
            product.Project?.ProjectProducts.Remove(product);
            product.Delete();
        }
    }
}
