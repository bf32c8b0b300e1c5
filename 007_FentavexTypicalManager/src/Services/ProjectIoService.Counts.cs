using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProjectIoService
    {
        /// <summary>
        /// A project-structure count counts the products of the active project's structure that its filter keeps: all
        /// (total), those beside the owner's product (level), beneath it (children) or anywhere below it (all children).
        /// </summary>
        protected override IEnumerable<object> GetCountedItems(IAttributeCount count)
        {
            if (count.MainType != AttributeCountMainType.ProjectStructure) return base.GetCountedItems(count);
            var project = _projectService.ActiveProject as Project;
            if (project == null) return null;
            var roots = project.RootProjectProducts.OrderBy(p => p.SequenceNumber).ToList();
            var node = FindNode(project, count);
            IEnumerable<ProjectProduct> products = (AttributeCountScope)count.ReferenceType switch
            {
                AttributeCountScope.Total => roots.SelectMany(r => r.GetAllNodesDown()),
                AttributeCountScope.Level when node != null => node.Parent?.Children ?? roots,
                AttributeCountScope.Children when node != null => node.Children,
                AttributeCountScope.AllChildren when node != null => node.GetAllNodesDown().Skip(1),
                _ => null,
            };
            return products?.Where(p => Fits(count, p)).ToList<object>();
        }

        /// <summary>For a project-structure count, the project product of the product that owns the count.</summary>
        protected override object GetCountedOwner(IAttributeCount count)
            => count.MainType == AttributeCountMainType.ProjectStructure && _projectService.ActiveProject is Project project
                ? FindNode(project, count) : base.GetCountedOwner(count);

        private static ProjectProduct FindNode(Project project, IAttributeCount count)
        {
            var product = (count as AttributeBase)?.GetProduct();
            return product == null ? null : project.ProjectProducts.FirstOrDefault(p => p.BusinessInstanceProduct?.Product == product);
        }
    }
}
