/*
 * Link rules that tie selection typicals to templates, one electrical and one software.
 * FilterLinked checks the owner, then each dropped typical, and returns either every typical or an
 * empty list with FailureMessage set. After linking, a root template pushes each new typical to
 * every derived template through ApplyTemplateSelection. After unlinking, a root records each
 * removed typical under the relation named by GetDerivedRelationName. Subclasses supply these
 * hooks along with the owner and child checks.
 */
using System.Collections.Generic;
using System.Linq;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
	internal abstract class TemplateLinkRuleBase<TTemplate, TSelectionTypical> : TemplateRuleBase
		where TTemplate : TemplateBase
		where TSelectionTypical : SelectionTypicalBase
	{
		#region Creation methods

		public override bool AllowsMultipleLinks
		{
			get { return false; }
		}

		#endregion

		#region Access Methods

		/// <summary>
		/// DisableBusinessRule is called before any check, so it runs on every path, including
		/// failures. The owner checks run first, in a fixed order, and only then is each child
		/// tested; the first failing child discards the whole batch. A null owner or list fails
		/// with message 31359, and an owner that is not a TTemplate fails with 31442.
		/// </summary>
		protected override IList<ILinked> FilterLinked(ILinkedOwner entity, IList<ILinked> linked)
		{
			DisableBusinessRule();
			if (entity == null || linked == null)
			{
				FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31359));
				return new List<ILinked>();
			}
			if (!IsValidParent(entity))
			{
				FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
				return new List<ILinked>();
			}
			if (HasLinkConflict(entity))
			{
				FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(33865));
				return new List<ILinked>();
			}
			// A link conflict and disabled creation report the same message, 33865.
			if (IsCreatingLinkingDisabled(entity))
			{
				FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(33865));
				return new List<ILinked>();
			}
			if (HasBlockingOwner(entity))
			{
				FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31881));
				return new List<ILinked>();
			}

			IList<ILinked> linkages = new List<ILinked>();

			foreach (ILinked variantLink in linked)
			{
				if (!IsLinkedAllowed(entity, variantLink))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
					return new List<ILinked>();
				}
				if (!IsLinkedValid(variantLink))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(40214));
					return new List<ILinked>();
				}
				linkages.Add(variantLink);
			}

			return linkages;
		}

		private bool IsValidParent(ILinkedOwner entity)
		{
			return entity is TTemplate;
		}

		protected virtual bool HasLinkConflict(ILinkedOwner entity)
		{
			return false;
		}

		protected virtual bool IsCreatingLinkingDisabled(ILinkedOwner entity)
		{
			return false;
		}

		protected virtual bool IsLinkedValid(ILinked entity)
		{
			return true;
		}

		#endregion

		#region Delete Methods

		/// <summary>
		/// Casts the child to TSelectionTypical, so a child of the other typical kind throws
		/// InvalidCastException.
		/// </summary>
		public override string GetRemoveError(ILinkedOwner entity, ILinked child)
		{
			return ((TSelectionTypical)child).ValidateRemove();
		}

		#endregion

		#region Link methods

		/// <summary>
		/// Positions are ignored, so reordering these links changes nothing.
		/// </summary>
		protected override void SetLinkOrder(ILinked variant, int position)
		{
			// Do Nothing
		}

		/// <summary>
		/// Derived templates return before base.OnLinksChanged, so only roots propagate and reach
		/// the base handler. For example, with two derived templates and three new typicals,
		/// ApplyTemplateSelection runs six times and the base handler once. A new link that is not
		/// a TSelectionTypical throws from Cast.
		/// </summary>
		protected override void OnLinksChanged(ILinkedOwner entity, IList<ILinked> existingLinks, IList<ILinked> newLinks)
		{
			if (((IRootDerived) entity).IsDerived)
			{
				return;
			}

			foreach (TemplateBase derived in RootProviderLocator.GetDerived((IRootDerived) entity))
			{
				foreach (TSelectionTypical newLink in newLinks.Cast<TSelectionTypical>())
				{
					ApplyTemplateSelection(derived, newLink);
				}
			}
			base.OnLinksChanged(entity, existingLinks, newLinks);
		}
		#endregion

		/// <summary>
		/// Does not call a base handler. An owner that is not an IRootDerived root is ignored, and
		/// a removed link that is not IRootDerived is passed on as null.
		/// </summary>
		protected override void OnLinksRemoved(ILinkedOwner entity, IList<ILinked> unlinkedVariants)
		{
			var root = entity as IRootDerived;
			if (root == null || !root.IsRoot)
			{
				return;
			}

			foreach (ILinked link in unlinkedVariants)
			{
				RootProviderLocator.SetMemberValue(root, GetDerivedRelationName(), link as IRootDerived);
			}
		}

		protected abstract void ApplyTemplateSelection(TemplateBase derived, SelectionTypicalBase typical);

		protected abstract bool HasBlockingOwner(ILinkedOwner owner);

		protected abstract bool IsLinkedAllowed(ILinkedOwner owner, ILinked linked);

		protected abstract string GetDerivedRelationName();
	}

	internal partial class TemplateElectricalLinkRule : TemplateLinkRuleBase<TemplateElectrical, SelectionTypicalElectrical>
	{
		#region Properties

		protected override string ChildLabelText
		{
			get { return ResourceStrings.GetMessage(37195); }
		}

		protected override string OwnerLabelText
		{
			get { return ResourceStrings.GetMessage(40367); }
		}

		#endregion
	}

	internal partial class TemplateSoftwareLinkRule : TemplateLinkRuleBase<TemplateSoftware, SelectionTypicalSoftware>
	{
		#region Properties

		protected override string ChildLabelText
		{
			get { return ResourceStrings.GetMessage(37481); }
		}

		protected override string OwnerLabelText
		{
			get { return ResourceStrings.GetMessage(40518); }
		}

		#endregion
	}
}
