using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public partial class Project
    {
        private ProjectProductStructure fProjectStructure;

        /// <summary>
        /// The parent-child tree of the project's products, built on first use.
        /// </summary>
        [NonPersistent]
        public ProjectProductStructure ProjectStructure => fProjectStructure ??= new ProjectProductStructure(this);
    }

    /// <summary>
    /// Children per project product, ordered by sequence number; a registration, removal or change
    /// drops the cached children so that the next read finds the current tree.
    /// </summary>
    public sealed class ProjectProductStructure
    {
        private readonly Project fProject;
        private Dictionary<ProjectProduct, List<ProjectProduct>> fChildren;

        internal ProjectProductStructure(Project project) => fProject = project;

        public IList<ProjectProduct> GetChildren(ProjectProduct parent)
        {
            fChildren ??= fProject.ProjectProducts.Where(p => !p.IsDeleted && p.Parent != null)
                .GroupBy(p => p.Parent).ToDictionary(g => g.Key, g => g.OrderBy(p => p.SequenceNumber).ToList());
            return fChildren.TryGetValue(parent, out var children) ? children : new List<ProjectProduct>();
        }

        public void RegisterSubscriber(ProjectProduct child, ProjectProduct parent) => fChildren = null;

        public void Remove(ProjectProduct child) => fChildren = null;

        public void NotifyChanged(ProjectProduct child) => fChildren = null;

        public void UpdateAllowedSequenceNumbersOnNextUse() => fChildren = null;
    }
}
