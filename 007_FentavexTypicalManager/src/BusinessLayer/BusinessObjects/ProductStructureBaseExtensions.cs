/*
 * Navigates product trees made of library products or project products. GetStructure lists a
 * node's direct children, while GetFullStructure lists the node itself followed by all its
 * descendants, with nested children ordered by sequence number. GetSelectionProductInterfaces runs
 * over that full structure. GetPath walks parent links upward to the root and joins one string per
 * node with a separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	public static class ProductStructureBaseExtensions
	{
		/// <summary>
		/// Types other than library or project products yield an empty list.
		/// </summary>
		internal static IReadOnlyList<IProductStructureBase> GetStructure(this IProductStructureBase productStructureBase)
		{
			var result = new List<IProductStructureBase>();

			switch (productStructureBase)
			{
				case ILibraryProduct libraryProduct:
					{
						foreach (var child in libraryProduct.Children)
						{
							CollectionHelper.AddBy<IProductStructureBase>(result, child);
						}

						break;
					}
				case IProjectProduct projectProduct:
					{
						foreach (var child in projectProduct.Children)
						{
							CollectionHelper.AddBy<IProductStructureBase>(result, child);
						}

						break;
					}
			}

			return result;
		}

		/// <summary>
		/// The node is always the first entry; any type other than library or project products
		/// yields an empty list.
		/// </summary>
		internal static IReadOnlyList<IProductStructureBase> GetFullStructure(this IProductStructureBase productStructureBase)
		{
			var result = new List<IProductStructureBase>();

			switch (productStructureBase)
			{
				case ILibraryProduct libraryProduct:
					{
						result.Add(libraryProduct);

						// The traversal descends into each node's Children, ordered by
						// OrderBySequence.
						foreach (var child in TreeHelpers.Traverse<ILibraryProduct>(libraryProduct.Children, e => SequenceNumbers.OrderBySequence<ILibraryProduct>(e.Children)))
						{
							CollectionHelper.AddBy<IProductStructureBase>(result, child);
						}

						break;
					}
				case IProjectProduct projectProduct:
					{
						result.Add(projectProduct);

						foreach (var child in TreeHelpers.Traverse<IProjectProduct>(projectProduct.Children, e => SequenceNumbers.OrderBySequence<IProjectProduct>(e.Children)))
						{
							CollectionHelper.AddBy<IProductStructureBase>(result, child);
						}

						break;
					}
			}

			return result;
		}

		/// <summary>
		/// Gathers the interfaces that have a SourceSelectionProductInterface from this product and
		/// all its descendants, skipping nodes whose Product is null.
		/// </summary>
		internal static List<ISelectionProductInterface> GetSelectionProductInterfaces(this IProjectProduct projectProduct)
		{
			ArgumentGuard.CastAs<IProjectProduct>(projectProduct, nameof(projectProduct));

			var array = new List<ISelectionProductInterface>();

			foreach (var productStructureBase in projectProduct.GetFullStructure())
			{
				if (productStructureBase.Product != null)
				{
					array.AddRange(productStructureBase.Product.SelectionProductInterfaces.Where(e => e.SourceSelectionProductInterface != null));
				}
			}

			return array;
		}

		/// <summary>
		/// Uses resource message 1002 as the separator.
		/// </summary>
		public static string GetPath(this IProductStructureBase productStructureBase, Func<IProductStructureBase, string> func)
		{
			return productStructureBase.GetPath(func, ResourceStrings.GetMessage(1002));
		}

		/// <summary>
		/// Returns null for a null node; types other than library or project products get func
		/// applied to the node alone, with no separator. For a chain Root &gt; Group &gt; Item, the
		/// result is func(Root), separator, func(Group), separator, func(Item).
		/// </summary>
		public static string GetPath(this IProductStructureBase productStructureBase, Func<IProductStructureBase, string> func, string separator)
		{
			if (productStructureBase == null)
			{
				return null;
			}

			IEnumerable<IProductStructureBase> structureBases;

			if (productStructureBase is IProjectProduct project)
			{
				structureBases = GetPathStructure(project);
			}
			else if (productStructureBase is ILibraryProduct library)
			{
				structureBases = GetPathStructure(library);
			}
			else
			{
				return func(productStructureBase);
			}

			var parts = new List<string>();

			foreach (var structureBase in structureBases)
			{
				parts.Add(func(structureBase));
			}

			return string.Join(separator, parts);
		}

		/// <summary>
		/// Each parent is inserted at the front while climbing, so the list runs from the topmost
		/// ancestor down to this node. A null node gives an empty list.
		/// </summary>
		private static IEnumerable<IProductStructureBase> GetPathStructure(IProjectProduct projectProduct)
		{
			var pathNodes = new LinkedList<IProductStructureBase>();

			if (projectProduct == null)
			{
				return pathNodes;
			}

			// direktes Arbeitsprodukt am Ende der Reihe hinzufügen
			pathNodes.AddFirst(projectProduct);

			var currentNode = projectProduct;

			// Node.Parent = das überliegende Arbeitsprodukt (lausiges Naming, oder kA)
			while (currentNode.Parent != null)
			{
				// nach vorne linken
				pathNodes.AddFirst(currentNode.Parent);

				// parent zum nächste Node für die Kette machen
				currentNode = currentNode.Parent;
			}

			return pathNodes;
		}

		/// <summary>
		/// Same upward walk as the project overload, over library product parents.
		/// </summary>
		private static IEnumerable<IProductStructureBase> GetPathStructure(ILibraryProduct libraryProduct)
		{
			var pathNodes = new LinkedList<IProductStructureBase>();

			if (libraryProduct == null)
			{
				return pathNodes;
			}

			// direktes Arbeitsprodukt am Ende der Reihe hinzufügen
			pathNodes.AddFirst(libraryProduct);

			var currentNode = libraryProduct;

			// Node.Parent = das überliegende Arbeitsprodukt (lausiges Naming, oder kA)
			while (currentNode.Parent != null)
			{
				// nach vorne linken
				pathNodes.AddFirst(currentNode.Parent);

				// parent zum nächste Node für die Kette machen
				currentNode = currentNode.Parent;
			}

			return pathNodes;
		}
	}
}
