/*
 * Helpers for selection product interfaces. GetSelectionProductInterfaces resolves the interface's
 * TagId through GetReferencedProductTagId, then finds the project product carrying that tag and
 * copies its selection interfaces. A TagId wrapped in square brackets names an attribute of the
 * owning product, and that attribute's text value is used as the tag instead. The unlink helpers
 * break link relations in both directions through the LinkerService of the current ServiceHub
 * context, and DeleteInstance removes an instance product's data entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class ProductInterfaceExtensions
	{
		private const string PLACEHOLDER_BEGIN_TAG = "[";
		private const string PLACEHOLDER_END_TAG = "]";

		/// <summary>
		/// Deletes the persistent instance data behind an instance product; its aggregated parts go with it.
		/// </summary>
		internal static void DeleteInstance(InstanceProduct instanceProduct)
		{
			// Deletes only when the product and its DataEntity exist and the entity is not already
			// deleted, so calling this twice or with null does nothing.
			if (instanceProduct?.DataEntity is { IsDeleted: false } dataEntity) dataEntity.Delete();
		}

		/// <summary>
		/// Returns a new list, never null: it is empty when the project is missing, the TagId has
		/// no text, or no referenced product is found.
		/// </summary>
		internal static List<ISelectionProductInterface> GetSelectionProductInterfaces(this ISelectionProductInterface selectionProductInterface, IProject project)
		{
			ArgumentGuard.CastAs<ISelectionProductInterface>(selectionProductInterface, nameof(selectionProductInterface));

			if (project == null || StringChecks.IsNullOrEmptyText(selectionProductInterface.TagId))
			{
				return new List<ISelectionProductInterface>();
			}

			// Hole die Auswahlschnittstellen aus dem referenzierten Produkt (wenn vorhanden)
			var referencedProductTagId = selectionProductInterface.GetReferencedProductTagId();
			if (StringChecks.IsBlank(referencedProductTagId))
			{
				// ToList copies the referenced product's interfaces into a fresh list, and the
				// null-conditional chain yields an empty list when no project product carries the
				// tag or it has no product.
				return project.GetProjectProductByTagId(referencedProductTagId)?.Product?.SelectionProductInterfaces.ToList() ?? new List<ISelectionProductInterface>();
			}

			// Wenn kein Attribut mit TagId gefunden wurde, kann auch keine SelectionProductInterface geliefert werden
			// Kein Fehlerfall, daher kein Trace Log
			return new List<ISelectionProductInterface>();
		}

		/// <summary>
		/// Returns the TagId unchanged unless it is a bracketed placeholder, in which case the
		/// result is the named attribute's ValueAsText, or null when no attribute matches.
		/// </summary>
		internal static string GetReferencedProductTagId(this ISelectionProductInterface selectionProductInterface)
		{
			ArgumentGuard.CastAs<ISelectionProductInterface>(selectionProductInterface, nameof(selectionProductInterface));

			var id = selectionProductInterface.TagId;

			if (id.StartsWith(PLACEHOLDER_BEGIN_TAG) && id.EndsWith(PLACEHOLDER_END_TAG))
			{
				// Strips one character from each end, for example "[Size]" (length 6) gives
				// Substring(1, 4) = "Size".
				var attributeName = id.Substring(PLACEHOLDER_BEGIN_TAG.Length, id.Length - 1 - PLACEHOLDER_END_TAG.Length);

				// Wert im Attribut abfragen. Wenn im Produkt keine Attribut mit diesem Tag gefunden werden kann, kann auch keine Auswahlfunktion geliefert werden
				return selectionProductInterface.Product.Attributes.SingleOrDefault(e => StringChecks.IsBlank(e.Name, attributeName))?.ValueAsText;
			}

			return selectionProductInterface.TagId;
		}

		/// <summary>
		/// Function is the default result; FunctionMatch replaces it when StringChecks.IsBlank
		/// reports true for FunctionMatch.
		/// </summary>
		internal static string GetFunctionMatch(this ISelectionProductInterface selectionProductInterface)
		{
			ArgumentGuard.CastAs<ISelectionProductInterface>(selectionProductInterface, nameof(selectionProductInterface));

			var matchValue = selectionProductInterface.Function;

			if (StringChecks.IsBlank(selectionProductInterface.FunctionMatch))
			{
				matchValue = selectionProductInterface.FunctionMatch;
			}

			return matchValue;
		}

		internal static void UnlinkSelectionProductInterfaces(this IProduct product)
		{
			if (product != null)
			{
				CollectionHelper2.AddRange<ISelectionProductInterface>(product.SelectionProductInterfaces, e => e.UnlinkLinked());
			}
		}

		/// <summary>
		/// Removes the link from this interface's source to it, then the links from it to all of
		/// its targets, both through the LinkerService of the current ServiceHub context, which
		/// must therefore be set.
		/// </summary>
		internal static void UnlinkLinked(this ISelectionProductInterface selectionProductInterface)
		{
			ArgumentGuard.CastAs<ISelectionProductInterface>(selectionProductInterface, nameof(selectionProductInterface));

			if (selectionProductInterface.SourceSelectionProductInterface != null)
			{
				ContextAccessor<ServiceHub>.Current.LinkerService.InternalUnLink(selectionProductInterface.SourceSelectionProductInterface, selectionProductInterface);
			}
			if (selectionProductInterface.TargetSelectionProductInterfaces.Any())
			{
				// The targets are collected as ILinked so they can be unlinked in a single call.
				ContextAccessor<ServiceHub>.Current.LinkerService.InternalUnLink(selectionProductInterface, CollectionHelper2.AddRange<ILinked>(selectionProductInterface.TargetSelectionProductInterfaces));
			}
		}
	}
}
