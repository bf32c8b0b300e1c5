namespace Fentavex.TypicalManager.Services
{
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;

	using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

	internal partial class AttributeValueMonitor
	{
		/// <summary>
		/// Tells the add or remove listeners about the owner whose attribute value changed.
		/// </summary>
		public void FindAttribute(AttributeChangeKind property, IFentavexBase owner)
		{
			var handler = property == AttributeChangeKind.Remove ? OnRemoveAttributeValueAction : OnAddAttributeValueAction;
			handler?.Invoke(this, new AttributeValueChangedEventArgs(owner));
		}

		/// <summary>
		/// Runs the function unless the same action on the same item is already running further up the call stack;
		/// such a repeat is noted as a monitor message and gives the default result.
		/// </summary>
		public TResult ApplyAction<TValue, TResult>(AttributeChangeKind property, TValue owner, Func<TValue, TResult> function) where TValue : IFentavexBase
		{
			var entry = new ActionEntry(property, owner);
			if (actionStack.Contains(entry))
			{
				monitorMessages.Add(new MonitorMessageDto(entry.ToString()));
				return default;
			}

			actionStack.Push(entry);
			try
			{
				return function(owner);
			}
			finally
			{
				actionStack.Pop();
			}
		}

		public ReadOnlyCollection<MonitorMessageDto> GetMonitorMessages()
			=> monitorMessages.ToList().AsReadOnly();

		public void ClearMonitorMessages()
		{
			monitorMessages.Clear();
		}
	}
}
