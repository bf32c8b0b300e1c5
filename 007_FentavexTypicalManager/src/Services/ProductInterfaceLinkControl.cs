/*
 * Rules for linking selection product interfaces to each other. FilterLinks accepts a batch only
 * if every child is a typed link and none shares the parent's global id, which stops an interface
 * from being linked to itself; any failure returns an empty list. A child's owner is its
 * SourceSelectionProductInterface, and CanLink2 refuses every child.
 */
using System.Collections.Generic;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
	internal partial class SelectionProductLinkRule : SelectionProductRuleBase<SelectionProductInterface, SelectionProductInterface>
	{
		#region Properties

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(34224); }
		}

		#endregion
	}

	internal abstract class SelectionProductRuleBase<TParent, TChild> : LinkedOwnerStrategy<TParent, TChild>
		where TParent : class, ISelectionProductInterface
		where TChild : class, ISelectionProductInterface
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(39997); }
		}

		#endregion

		#region Validation

		/// <summary>
		/// Always an empty string, so these links carry no removal text.
		/// </summary>
		public override string GetLinkDescription(TParent entity, TChild child)
		{
			return string.Empty;
		}

		protected override bool CanLink2(TParent entity, ILinked child)
		{
			return false;
		}

		protected override IList<ILinked> FilterLinks(TParent entity, IList<TChild> children)
		{
			var linkages = new List<ILinked>();
			foreach (var child in children)
			{
				if (!TypedLinkStrategy<TParent, TChild, TChild>.IsTypedLink(child))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
					return new List<ILinked>();
				}
				// Compares global ids rather than references, so two instances with the same
				// global id also count as a self-link.
				if (((IEntityBase)child).GetGlobalId() == ((IEntityBase)entity).GetGlobalId())
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(39904));
					return new List<ILinked>();
				}
				linkages.Add(child);
			}
			return linkages;
		}

		/// <summary>
		/// The cast through object lets a null source come back as null, but a source of another
		/// type throws InvalidCastException.
		/// </summary>
		protected override TParent GetOwner22222222(TChild entity)
		{
			return (TParent)(object)entity.SourceSelectionProductInterface;
		}

		#endregion
	}
}
