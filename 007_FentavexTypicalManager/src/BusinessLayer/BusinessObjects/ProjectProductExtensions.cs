/*
 * Sorts items by the position of their project product in the project's ordered product list, and
 * finds a project product's siblings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	public static class ProjectProductExtensions
	{
		/// <summary>
		/// Each call gets its own position cache, which the key lambda keeps and reuses for every
		/// element and every later enumeration.
		/// </summary>
		public static IOrderedEnumerable<T> OrderByPosition<T>(this IEnumerable<T> enumerable, Func<T, IProjectProduct> selectProjectProduct)
		{
			var positionDictionary = new Dictionary<Guid, int>();
			return enumerable.OrderBy(e => GetPosition(selectProjectProduct(e), positionDictionary));
		}

		public static IOrderedEnumerable<T> ThenByPosition<T>(this IOrderedEnumerable<T> enumerable, Func<T, IProjectProduct> selectProjectProduct)
		{
			var positionDictionary = new Dictionary<Guid, int>();
			return enumerable.ThenBy(e => GetPosition(selectProjectProduct(e), positionDictionary));
		}

		/// <summary>
		/// The cache is filled once, from the project of the first product asked for, so every item
		/// must belong to that project. For an ordered list A, B, C the positions are A=0, B=1,
		/// C=2. A product not in the list throws KeyNotFoundException.
		/// </summary>
		private static int GetPosition(IProjectProduct projectProduct, IDictionary<Guid, int> positionDictionary)
		{
			if (!positionDictionary.Any())
			{
				var projectProductList = projectProduct.Project.GetOrderedProjectProducts().ToList();

				for (var i = 0; i < projectProductList.Count; i++)
				{
					positionDictionary.Add(projectProductList[i].GlobalId, i);
				}
			}

			return positionDictionary[projectProduct.GlobalId];
		}

		/// <summary>
		/// The result includes the product itself; root-level products use the project's
		/// RootProjectProducts, which is null when Project is null.
		/// </summary>
		internal static IEnumerable<ProjectProduct> GetNeighborProjectProducts(this ProjectProduct projectProduct)
		{
			if (projectProduct.Parent == null)
			{
				return projectProduct.Project?.RootProjectProducts;
			}

			return projectProduct.Parent.Children;
		}
	}
}
