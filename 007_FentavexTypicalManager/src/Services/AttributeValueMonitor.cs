/*
 * An IAttributeValueNotifier that keeps a stack of ActionEntry records and a list of monitor
 * messages, and exposes add and remove handler properties that callers set. Each ActionEntry pairs
 * a change kind with an item, and two entries compare equal when both the kind and the item's
 * global id match, even if they hold different object references.
 */
namespace Fentavex.TypicalManager.Services
{
	using System;
	using App;
	using System.Collections.Generic;

	using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

	internal partial class AttributeValueMonitor : SharedProjectCache<AttributeValueMonitor, IAttributeValueNotifier>, IAttributeValueNotifier
	{
		private readonly Stack<ActionEntry> actionStack;
		private readonly List<MonitorMessageDto> monitorMessages;

		/// <summary>
		/// Private, so other code cannot create instances with new; both collections start empty.
		/// </summary>
		private AttributeValueMonitor()
		{
			actionStack = new Stack<ActionEntry>();
			monitorMessages = new List<MonitorMessageDto>();
		}

		public AttributeValueChangedHandler OnAddAttributeValueAction { get; set; }

		public AttributeValueChangedHandler OnRemoveAttributeValueAction { get; set; }

		bool IAttributeValueNotifier.HasMonitorMessages
			=> CollectionHelper2.AddRange(monitorMessages);

		internal sealed class ActionEntry
		{
			internal ActionEntry(AttributeChangeKind action, IFentavexBase item)
			{
				Action = action;
				Item = item;
			}

			internal AttributeChangeKind Action { get; }

			internal IFentavexBase Item { get; }

			/// <summary>
			/// Casts Item to IEntityBase, so Equals, GetHashCode and ToString throw
			/// InvalidCastException for an item that does not implement it.
			/// </summary>
			private Guid ItemGlobalId
				=> ((IEntityBase)Item).GetGlobalId();

			public override int GetHashCode()
				=> HashCodeHelper.Combine(Action, ItemGlobalId);

			public override bool Equals(object obj)
				=> obj is ActionEntry other
					&& other.Action == Action
					&& other.ItemGlobalId == ItemGlobalId;

			public override string ToString()
				=> string.Format(ResourceStrings.GetMessage(111215), Action, ItemGlobalId, Item);
		}
	}
}
