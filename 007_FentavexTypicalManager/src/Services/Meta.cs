/*
 * Defines an abstract generic linker for attribute-relatable items, plus a set of small link
 * strategies. Most of the strategies only choose whether sequencing is enabled and which resource
 * strings serve as category and type labels. In the generic linker, FilterLinks screens the
 * candidate children and CreateLink passes each accepted child through unchanged. AfterLink
 * records which relations the linked children belong to, and ClearCollecting drops the flag that
 * makes that record count. UnlinkRelations then either unlinks the recorded relations, unlinks the
 * parent relation itself, or pushes the removal down to rows that inherit from it, grouping the
 * children by RelationKey to do so.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// Subclasses supply validation, key extraction, target selection for unlinking and relation
	/// collection, while this class owns the unlink flow and the shared recording state.
	/// </summary>
	abstract class AttributeRelatableLinker<TAttributeRelatable> : LinkStrategyBase where TAttributeRelatable : IAttributeRelatable
	{
		/// <summary>
		/// Set by AfterLink and cleared by ClearCollecting; while true, UnlinkRelations unlinks the
		/// recorded relations instead of inspecting the parent's attribute count.
		/// </summary>
		private bool _willInherit;
		/// <summary>
		/// Rebuilt on every AfterLink call and never cleared by ClearCollecting, so it keeps the
		/// last recorded relations until the next AfterLink replaces it.
		/// </summary>
		private List<AttributeRelation> _childrenThatWillBeInherited;

		/// <summary>
		/// Checked by FilterLinks for every candidate child; a single false result rejects the
		/// whole batch.
		/// </summary>
		public abstract bool IsLinkValid(ILinked child);

		/// <summary>
		/// Receives the parent relation, the typed children, the parent's inherited rows and the
		/// children grouped by RelationKey; it is invoked from UpdateDerived.
		/// </summary>
		protected abstract void CollectRelations(AttributeRelation relation, IList<TAttributeRelatable> children, List<AttributeRelation> inheritedRows, Dictionary<RelationKey, List<TAttributeRelatable>> referenceFolder);

		/// <summary>
		/// Returns the children to remove from one inheriting relation; an empty list means that
		/// relation is left untouched.
		/// </summary>
		protected abstract List<ILinked> BuildUnlinkTargets(AttributeRelation relation, Dictionary<RelationKey, List<TAttributeRelatable>> referenceFolder);

		/// <summary>
		/// A null key leaves the item out of the grouping built by WithoutConfig.
		/// </summary>
		protected abstract RelationKey GetRelationKey(TAttributeRelatable item);

		protected AttributeRelatableLinker()
		{
		}

		public override bool SequenceEnabled => false;
		/// <summary>
		/// Always returns false for this family, whatever the parent and child are.
		/// </summary>
		protected override bool CanLink4(ILinkedOwner parent, ILinked child) => false;

		protected override bool IsDetachable => true;
		/// <summary>
		/// Returns either all accepted children or an empty list; it never returns a partial result
		/// after a validation failure.
		/// </summary>
		protected override IList<ILinked> FilterLinks(ILinkedOwner parent, IList<ILinked> children)
		{
			// If the parent check fails, nothing is linked and no failure message is set here.
			if (!ParentExists<AttributeRelation>(parent, children))
				return new List<ILinked>();

			IList<ILinked> result = new List<ILinked>();
			foreach (ILinked child in children)
			{
				// One invalid child sets FailureMessage and discards the children accepted so far.
				if (!IsLinkValid(child))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
					return new List<ILinked>();
				}

				// Children whose owning relation is the parent itself are skipped. For example,
				// with children a and b where a already belongs to the parent, only b is returned.
				var childProduct = GetOwner22222222(child);
				if (ReferenceEquals(parent, childProduct))
					continue;

				result.Add(child);
			}

			return result;
		}

		protected override string TypeLabel => ResourceStrings.GetMessage(32649);

		/// <summary>
		/// The child is cast with 'as', so a child that is not IAttributeRelatable reaches the
		/// extension method as null.
		/// </summary>
		protected override ILinkedOwner GetOwner22222222(ILinked child)
		{
			return AttributeRelatableExtensions.GetAttributeRelation(child as IAttributeRelatable);
		}

		public override string GetLinkDescription(ILinkedOwner parent, ILinked child) => string.Empty;

		/// <summary>
		/// Turns on the inherit mode and records the relations of the linked children, considering
		/// only those of type TAttributeRelatable whose relation is not null.
		/// </summary>
		protected override void AfterLink(ILinkedOwner parent, IList<ILinked> children)
		{
			_willInherit = true;
			_childrenThatWillBeInherited = new List<AttributeRelation>();
			foreach (var child in children.OfType<TAttributeRelatable>())
				if (AttributeRelatableExtensions.GetAttributeRelation(child) != null)
					CollectionHelper.AddUnique(_childrenThatWillBeInherited, AttributeRelatableExtensions.GetAttributeRelation(child));
		}
		/// <summary>
		/// Only the flag is reset; the recorded list stays in memory.
		/// </summary>
		protected override void ClearCollecting(ILinkedOwner parent, IList<ILinked> children)
		{
			_willInherit = false;
		}

		/// <summary>
		/// Links are the children themselves, with no wrapper object.
		/// </summary>
		protected override ILinked CreateLink(ILinkedOwner parent, ILinked child)
		{
			return child;
		}

		/// <summary>
		/// Assumes the parent is an AttributeRelation that also implements IRootDerived, because
		/// both casts are used without a null check.
		/// </summary>
		protected override void UnlinkRelations(ILinkedOwner parent, IList<ILinked> children)
		{
			AttributeRelation child = parent as AttributeRelation;
			foreach (var item in children)
			{
				// The comparison is by reference, so only the exact child object held as
				// SourceAttribute clears it.
				if (item == child.SourceAttribute)
					child.SetSourceAttribute(null);
			}
			// Guards against re-entry: the LinkerService.UnLink calls below can lead back into
			// this method, and the nested call then returns after clearing source attributes. The
			// finally block resets the guard on every exit path.
			if (IsProcessingDerived)
				return;
			IsProcessingDerived = true;
			try
			{

				// Only root relations propagate removals; for non-root parents the method stops
				// here, with the guard still reset by finally.
				if (!((IRootDerived)parent).IsRoot)
					return;

				if (_willInherit)
				{
					// Walks the recorded relations from last to first and unlinks each from its
					// own Product.
					for (int i = _childrenThatWillBeInherited.Count - 1; i >= 0; i--)
					{
						AttributeRelation link = _childrenThatWillBeInherited[i];
						ContextAccessor<ServiceHub>.Current.LinkerService.UnLink(link.Product, link);
					}
				}
				else if (child.Attributes.Count() < 2)
					ContextAccessor<ServiceHub>.Current.LinkerService.UnLink(child.Product, child);
				else
				{
					// With two or more attributes, only the matching entries in rows that inherit
					// from this relation are removed.
					UpdateInheritingRows(child, (IList<TAttributeRelatable>)CollectionHelper2.AddRange<TAttributeRelatable>(children));
				}
			}
			finally
			{ IsProcessingDerived = false; }

		}

		/// <summary>
		/// Collects the relation's inherited rows and groups the given items by key before
		/// delegating to CollectRelations.
		/// </summary>
		protected void UpdateDerived(AttributeRelation e, IList<TAttributeRelatable> x)
		{
			List<AttributeRelation> row = RelationCollector.GetInheritedRows(e);
			Dictionary<RelationKey, List<TAttributeRelatable>> referenceFolder = WithoutConfig(x);
			CollectRelations(e, x, row, referenceFolder);
		}

		/// <summary>
		/// For every row returned as inheriting from the relation, the subclass picks targets from
		/// the grouped items, and UnlinkAll runs only when at least one target is found.
		/// </summary>
		private void UpdateInheritingRows(AttributeRelation e, IList<TAttributeRelatable> x)
		{
			IList inheritedRows = RootProviderLocator.GetInheritingRows(e);
			Dictionary<RelationKey, List<TAttributeRelatable>> referenceFolder = WithoutConfig(x);
			foreach (AttributeRelation link in inheritedRows)
			{
				List<ILinked> children = BuildUnlinkTargets(link, referenceFolder);
				if (children.Count != 0)
					UnlinkAll(link, children);
			}
		}

		/// <summary>
		/// Groups items by RelationKey, keeping input order inside each group and skipping null
		/// keys. For example, items a, b, c with keys K1, K1, null give {K1: [a, b]}. Grouping
		/// relies on RelationKey's equality and hash code.
		/// </summary>
		private Dictionary<RelationKey, List<TAttributeRelatable>> WithoutConfig(IEnumerable<TAttributeRelatable> e)
		{
			var referenceFolder = new Dictionary<RelationKey, List<TAttributeRelatable>>();
			foreach (var item in e)
			{
				RelationKey folder = GetRelationKey(item);
				if (folder != null)
				{
					if (referenceFolder.TryGetValue(folder, out List<TAttributeRelatable> values))
						values.Add(item);
					else
						referenceFolder.Add(folder, new List<TAttributeRelatable> { item });
				}
			}
			return referenceFolder;
		}
	}

	/// <summary>
	/// Like most classes below, it differs from its siblings only in the category label and the
	/// sequencing flag, and it shares type label 17000.
	/// </summary>
	class LinkerAlpha : LinkStrategyBase
	{
		public LinkerAlpha()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32684);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerBravo : LinkStrategyBase
	{
		public LinkerBravo()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32701);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerCharlie : LinkStrategyBase
	{
		public LinkerCharlie()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32777);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerDelta : LinkStrategyBase
	{
		public LinkerDelta()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32818);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerEcho : LinkStrategyBase
	{
		public LinkerEcho()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32851);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerFoxtrot : LinkStrategyBase
	{
		public LinkerFoxtrot()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32882);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerGolf : LinkStrategyBase
	{
		public LinkerGolf()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32931);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerHotel : LinkStrategyBase
	{
		public LinkerHotel()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32952);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerIndia : LinkStrategyBase
	{
		public LinkerIndia()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32979);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerJuliet : LinkStrategyBase
	{
		public LinkerJuliet()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(32998);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerKilo : LinkStrategyBase
	{
		public LinkerKilo()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33025);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerLima : LinkStrategyBase
	{
		public LinkerLima()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33044);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerMike : LinkStrategyBase
	{
		public LinkerMike()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33075);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerNovember : LinkStrategyBase
	{
		public LinkerNovember()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33102);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerOscar : LinkStrategyBase
	{
		public LinkerOscar()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33261);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerPapa : LinkStrategyBase
	{
		public LinkerPapa()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33296);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerQuebec : LinkStrategyBase
	{
		public LinkerQuebec()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33356);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerRomeo : LinkStrategyBase
	{
		public LinkerRomeo()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33371);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerSierra : LinkStrategyBase
	{
		public LinkerSierra()
		{
		}

		/// <summary>
		/// Unlike most sibling strategies, sequencing is enabled here.
		/// </summary>
		public override bool SequenceEnabled => true;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33400);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerTango : LinkStrategyBase
	{
		public LinkerTango()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33439);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerUniform : LinkStrategyBase
	{
		public LinkerUniform()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33466);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerVictor : LinkStrategyBase
	{
		public LinkerVictor()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33491);

		protected override string TypeLabel => ResourceStrings.GetMessage(17000);
	}

	class LinkerWhiskey : LinkStrategyBase
	{
		/// <summary>
		/// Declared as a constant and not read by any member shown in this class.
		/// </summary>
		private const int _tierLimit = 10;

		public LinkerWhiskey()
		{
		}

		public override bool SequenceEnabled => true;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33579);

		/// <summary>
		/// Uses its own type label instead of the 17000 shared by the earlier strategies, and it
		/// has sequencing enabled.
		/// </summary>
		protected override string TypeLabel => ResourceStrings.GetMessage(33608);
	}

	class LinkerXray : LinkStrategyBase
	{
		public LinkerXray()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33776);

		/// <summary>
		/// Shares type label 33795 with LinkerYankee.
		/// </summary>
		protected override string TypeLabel => ResourceStrings.GetMessage(33795);
	}

	class LinkerYankee : LinkStrategyBase
	{
		public LinkerYankee()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(33922);

		protected override string TypeLabel => ResourceStrings.GetMessage(33795);
	}

	class LinkerZulu : LinkStrategyBase
	{
		public LinkerZulu()
		{
		}

		/// <summary>
		/// Sequencing is enabled, and both labels are specific to this strategy.
		/// </summary>
		public override bool SequenceEnabled => true;

		protected override string CategoryLabel => ResourceStrings.GetMessage(34148);

		protected override string TypeLabel => ResourceStrings.GetMessage(34187);
	}

	/// <summary>
	/// Has no base class and no members beyond an empty constructor.
	/// </summary>
	class LinkerPlaceholder
	{
		public LinkerPlaceholder()
		{
		}
	}

	/// <summary>
	/// Uses the same interface type for both generic arguments and overrides only the category
	/// label.
	/// </summary>
	class InstanceSelectionLinker : SelectionProductRuleBase<InstanceSelectionProductInterface, InstanceSelectionProductInterface>
	{
		public InstanceSelectionLinker()
		{
		}

		protected override string CategoryLabel => ResourceStrings.GetMessage(34224);
	}

	class LinkerAlphaTwo : LinkStrategyBase
	{
		public LinkerAlphaTwo()
		{
		}

		public override bool SequenceEnabled => false;

		protected override string CategoryLabel => ResourceStrings.GetMessage(34289);

		protected override string TypeLabel => ResourceStrings.GetMessage(34324);
	}

	class InstanceModuleIoLinker : ModuleIoLinkerBase<InstanceModuleIo>
	{
		public InstanceModuleIoLinker()
		{
		}

		/// <summary>
		/// Resolved from ServiceLocator on every read and not cached in a field.
		/// </summary>
		private IIoChannelEditor ChannelEditor => ServiceLocator.Resolve<IIoChannelEditor>();
	}

	class ModuleIoLinker : ModuleIoLinkerBase<ModuleIo>
	{
		public ModuleIoLinker()
		{
		}

		/// <summary>
		/// Resolved from ServiceLocator on every read, as in InstanceModuleIoLinker.
		/// </summary>
		private IIoChannelEditor ChannelEditor => ServiceLocator.Resolve<IIoChannelEditor>();
	}
}
