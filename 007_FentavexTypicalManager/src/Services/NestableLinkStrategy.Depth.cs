using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal abstract partial class NestableLinkStrategy<T>
    {
        /// <summary>
        /// The owner's level plus the height of the child's subtree must stay within NestingDepth;
        /// an owner outside the tree counts as level 0.
        /// </summary>
        private bool IsNestDepthValid(ILinkedOwner owner, INestable<T> child)
        {
            var level = 0;
            for (var node = owner as INestable; node != null; node = node.Parent) level++;
            return level + Height(child) <= NestingDepth;
        }

        private static int Height(INestable<T> node) => node == null ? 0 : 1 + (node.Children?.Select(c => Height(c)).DefaultIfEmpty(0).Max() ?? 0);
    }
}
