/*
 * Caches a project's products in two lazily built maps: child lists keyed by parent GlobalId, and
 * products keyed by tag id. Parentless products are filed under the project's own GlobalId, so the
 * project acts as root. Both maps are built from the project's product list on first read, and
 * getChildren fills in missing keys by scanning. The add and remove helpers do nothing until the
 * parent map exists, and each edit drops the tag map so it is rebuilt on the next read.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Struktur in der alle Instanzen gespeichert sind. Die Instanzen sind zerleg und können direkt über die Eltern-Child-Guids abgefragt werden.
    /// </summary>
    internal partial class ProjectProductCache<T> : IProjectProductCollection<T> where T : class, IProjectProduct
    {
        private readonly IProject _project;

        /// <summary>
        /// Kindobjekte nach Parent gruppiert. Die Kindobjekte sind als Liste gespeichert und werden als Liste zurückgeliefert.
        /// </summary>
        private Dictionary<Guid, List<T>> _projectProducts; /* !=null == Initializiert */

        /// <summary>
        /// Typical nach dem TypicalTag im Projekt gruppiert.
        /// </summary>
        private IDictionary<string, T> _typicals; /* !=null == Initializiert */

        [SuppressMessage("ReSharper", "InvokeAsExtensionMethod")]
        internal ProjectProductCache([NotNull] IProject project)
        {
            ArgumentGuard.CastAs<IProject>(project, nameof(project));
            _project = project;
        }

        /// <summary>
        /// Key under which top-level products are grouped, since getIdentifier maps a null parent
        /// to it.
        /// </summary>
        private Guid _childGuid => _project.GlobalId;

        /// <summary>
        /// Adding is allowed only once the parent map has been built; CanRemove likewise follows
        /// the tag map, which Clear resets.
        /// </summary>
        bool IProjectProductCollection<T>.CanAdd => _projectProductsInitialized;

        private bool _projectProductsInitialized => _projectProducts != null;

        bool IProjectProductCollection<T>.CanRemove => _typicalsInitialized;

        private bool _typicalsInitialized => _typicals != null;

        private Dictionary<Guid, List<T>> _projectProductsMap
        {
            get
            {
                if (_projectProductsInitialized)
                {
                    return _projectProducts;
                }

                #region import products and parents

                // Example: A without a parent, and B and C under A, give {project id: [A], A: [B,
                // C]}; OfType drops entries that are not T, which can leave an empty list.
                var parentGroups = _project.ProjectProducts.GroupBy(entry => getIdentifier(entry.Parent)).ToDictionary(group => group.Key, group => group.OfType<T>().ToList());
                // Every product that is not itself a parent gets an empty list, so B and C above
                // map to []; the filter keeps these keys apart from parentGroups.
                var productsWithoutRelatives = _project.ProjectProducts
                    .Where(entry => parentGroups.ContainsKey(entry.GlobalId) == false)
                    .ToDictionary(entry => entry.GlobalId, entry => new List<T>());
                _projectProducts = parentGroups.Concat(productsWithoutRelatives)
                    .ToDictionary(entry => entry.Key, entry => entry.Value);

                #endregion

                return _projectProducts;
            }
        }

        private IDictionary<string, T> _typicalsMap
        {
            get
            {
                if (_typicalsInitialized)
                {
                    return _typicals;
                }

                // Keys compare case-insensitively, so two products whose Tag.Id differs only in
                // case make ToDictionary throw ArgumentException.
                _typicals = CollectionHelper2.AddRange<string, IProjectProduct>(_project.ProjectProducts.Where(entry => StringChecks.IsBlank(entry.Tag.Id)), entry => entry.Tag.Id.ToLower())
                    .ToDictionary(entry => entry.Tag.Id, entry => (T) entry, StringComparer.InvariantCultureIgnoreCase);

                return _typicals;
            }
        }

        IList<T> IProjectProductCollection<T>.GetAll()
        {
            return getChildren(_childGuid);
        }

        IList<T> IProjectProductCollection<T>.GetMatching(T parent)
        {
            ArgumentGuard.CastAs<T>(parent, nameof(parent));

            return getChildren(getIdentifier(parent));
        }

        T IProjectProductCollection<T>.FindByName(string tag)
        {
            T typical;
            // The && short-circuits, so the tag map is built only when StringChecks.IsBlank
            // passes; otherwise, or when the tag is not in the map, the result is null.
            return StringChecks.IsBlank(tag) && _typicalsMap.TryGetValue(tag, out typical) ? typical : default;
        }

        private void RemoveChild(T parent)
        {
            if (_projectProductsInitialized == false)
            {
                return;
            }

            List<T> list;
            // The key is parent.Parent (the project id when either is null), so the lookup finds
            // the list that holds parent itself and removes parent from it.
            if (_projectProductsMap.TryGetValue(getIdentifier(parent != null ? parent.Parent : null), out list))
            {
                bool _ = list.Remove(parent);
                Clear();
            }
        }

        public void Clear()
        {
            _typicals = null;
        }

        private IList<T> getChildren(Guid parentGuid)
        {
            List<T> @return;
            // Reading the map builds it first; a missing key, such as a product added after the
            // build or a project with no top-level products, falls through to a scan whose result,
            // even if empty, is stored for later calls.
            if (_projectProductsMap.TryGetValue(parentGuid, out @return))
            {
                return @return;
            }

            if (parentGuid == _project.GlobalId)
            {
                @return = _project.ProjectProducts.Where(productElement => productElement.Parent == null).OfType<T>().ToList();
            }
            else
            {
                @return = _project.ProjectProducts.Where(productElement => productElement.Parent?.GlobalId == parentGuid).OfType<T>().ToList();
            }
            _projectProductsMap[parentGuid] = @return;
            return @return;
        }

        private Guid getIdentifier(IProjectProduct product)
        {
            return product?.GlobalId ?? _childGuid;
        }

        private void AddChild(T instance, T selectionTyp)
        {
            if (_projectProductsInitialized == false)
            {
                return;
            }

            List<T> productsSoll;
            // If selectionTyp has no child group, the instance is not recorded at all.
            if (_projectProductsMap.TryGetValue(getIdentifier(selectionTyp), out productsSoll) == false)
            {
                return;
            }

            productsSoll.Add(instance);
            Clear();
        }

        void IProjectProductCollection<T>.Remove(T engeniuredProduct)
        {
            if (_projectProductsInitialized == false)
            {
                return;
            }

            // Drops the product's own child group, not its entry in its parent's list.
            _projectProductsMap.Remove(getIdentifier(engeniuredProduct));
            Clear();
        }

        void IProjectProductCollection<T>.RemoveFromProject(IProject project)
        {
            if (_projectProductsInitialized == false)
            {
                return;
            }

            // Reference comparison, so only the very project this cache was built for is handled.
            if (_project != project)
            {
                return;
            }

            // Removing the root key makes the next getChildren for the project rescan the product
            // list.
            var _ = _projectProductsMap.Remove(_childGuid);
            Clear();
        }
    }
}
