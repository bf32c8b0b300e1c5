/*
 * Decides whether a module IO can still be assigned, finds the IOs that share its channel, and
 * links it to or unlinks it from panels and channels through the linker service from the current
 * service hub. ResetAssignment picks a direction from the IO's Selected flag and then calls one of
 * the private helpers. SortModuleIos and the text helpers only read module IOs and leave them
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MoreLinq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	public static class ModuleIoExtensions
	{
		/// <summary>
		/// Spare IOs are decided first, and only by whether a derived IO is assigned. Instance IOs
		/// skip the signal-type checks. Any other IO is not free once its signal type is set and at
		/// most one type is allowed, or when no type is allowed at all. Last, an assigned IO of a
		/// sub product is taken, and anything else is free.
		/// </summary>
		internal static bool IsFreeForAssignment([NotNull] this IModuleIo e)
		{
			switch (e)
			{
				case { IsSpare: true, IoType: { } }
					when e.IoType.IoSignalTypes.Any():
				{
					return !e.HasAssignedModuleIoInDerived;
				}
			}

			switch (e)
			{
				case IInstanceModuleIo:
				{
					break;
				}

				// IoSignaltype known or no IoSignaltype allowed
				case { IoSignalType: { } } when e.AllowedIoSignalTypes.Count() <= 1:
				case { } when !e.AllowedIoSignalTypes.Any():
				{
					return false;
				}
			}

			switch (e.Product.IsRoot)
			{
				// not assigned if sub product
				case false when e.IsAssigned:
				{
					return false;
				}

				default:
				{
					return true;
				}
			}
		}

		internal static bool HasSharedModuleIos([NotNull] this IModuleIo e)
		{
			var moduleIos = e.GetSharedModuleIos();
			return moduleIos is not null && moduleIos.Any();
		}

		public static IEnumerable<IModuleIo> GetSharedModuleIos([NotNull] this IModuleIo e)
		{
			// A ModuleIo is searched directly, while an InstanceModuleIo is searched through its
			// Definition; any other implementation throws NotSupportedException.
			ArgumentGuard.CastAs(e, nameof(e));

			return e switch
			{
				ModuleIo moduleIo => IoChannelQueries.CollectModuleIos(moduleIo),
				InstanceModuleIo instance => IoChannelQueries.CollectModuleIos(instance.Definition),

				_ => throw new NotSupportedException(ExceptionMessages.GetTypeName(e.GetType()))
			};
		}

		internal static void AssignDefaultIoTextItem([NotNull] this IModuleIo e, IIoSymbolic x)
		{
			// SingleOrDefault throws if more than one text item is marked default, and a null
			// symbolic or no default assigns null.
			var ioTextItem = x?.IoTextItems.SingleOrDefault(item => item.IsDefault);
			e.IoTextItem = ioTextItem!;
		}

		/// <summary>
		/// fixed ones first, ordered by IoSymbolic.Priority ASC, then StructureId, then SequenceNumber;
		/// then the not fixed ones, ordered by IoSymbolic.Priority ASC, then project product, then SequenceNumber
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		public static IReadOnlyCollection<IModuleIo> SortModuleIos([NotNull] this IReadOnlyCollection<IModuleIo> e)
		{
			ArgumentGuard.CastAs(e, nameof(e));

			// An IO without a symbolic sorts with priority 0.
			var fixedOrderedModuleIos = e.Where(x => x.Product.ProductStructureBase.IsFixed)
				.OrderBy(x => x.IoSymbolic?.Priority ?? 0)
				.ThenBy(x => x.Product.ProductStructureBase.StructureId)
				.ThenBy(x => x.SequenceNumber);

			// The cast assumes every non-fixed structure is a project product; any other type
			// throws InvalidCastException here.
			var notFixedOrderedModuleIos = e.Where(x => !x.Product.ProductStructureBase.IsFixed)
				.OrderBy(x => x.IoSymbolic?.Priority ?? 0)
				.ThenByPosition(x => (IProjectProduct)x.Product.ProductStructureBase)
				.ThenBy(x => x.SequenceNumber);
			// ToList evaluates both sorts now, so later changes to the IOs do not reorder the
			// result.
			return fixedOrderedModuleIos.Concat(notFixedOrderedModuleIos).ToList();
		}

		internal static void ResetAssignment([NotNull] this IModuleIo e)
		{
			// A selected IO is linked to its product's panel. An unselected one is first unlinked
			// from its channel and then passes its state up to its electricals.
			switch (e.Selected)
			{
				case true:
				{
					e.Selectify_andLink();
					break;
				}

				default:
				{
					e.UnSelectify_andUnlink();
					e.SelectifyDerived();
					break;
				}
			}
		}

		private static void UnSelectify_andUnlink([NotNull] this IModuleIo e)
		{
			// disconnect io from its channel
			switch (e.IoChannel)
			{
				case null:
				{
					return;
				}
			}

			// The lock is cleared before unlinking so that the IO is free again once it leaves the
			// channel.
			e.IsLocked = false;

			ContextAccessor<ServiceHub>.Current.LinkerService.UnLink(e.IoChannel, e);
		}

		private static void Selectify_andLink([NotNull] this IModuleIo e)
		{
			var x = e.Product;
			switch (x?.Panel)
			{
				case { }:
				{
					// Linking happens only while the IO has no panel, so calling this again does
					// not add it twice.
					switch (e.Panel)
					{
						case null:
						{
							ContextAccessor<ServiceHub>.Current.LinkerService.Link(e.Product.Panel!, e); // the real add operation
							break;
						}
					}

					break;
				}
			}
		}

		private static void SelectifyDerived([NotNull] this IModuleIo e)
		{
			foreach (var item in e.ModuleElectricals)
			{
				item.MoveStateUp();
			}
		}

		public static string GetAllowedSignalTypesText(this IModuleIo? e)
			=> e?.AllowedIoSignalTypes?.JoinSignalTypeNames() ?? string.Empty;

		public static string JoinSignalTypeNames(this IEnumerable<IIoSignalType> e)
			=> string.Join("\n", e.Select(x => x.Name).OrderBy(x => x));

		public static bool IsRemovableWithProduct(this IModuleIo moduleIo)
			=> moduleIo?.Product is { } && moduleIo.Product is Product { InUse: false } && moduleIo.Product.IsRoot && moduleIo.Product.ModuleIos.Count() <= 1;
	}
}
