// Stand-in for WPF's generic weak event manager (WindowsBase), which Mono's WindowsBase lacks: the source's event
// calls the handler while the handler's object lives, and lets go of it after that object is collected.
using System.Reflection;

namespace System.Windows
{
	public class WeakEventManager<TEventSource, TEventArgs> where TEventArgs : EventArgs
	{
		public static void AddHandler(TEventSource source, string eventName, EventHandler<TEventArgs> handler)
		{
			new Listener(source, typeof(TEventSource).GetEvent(eventName), handler);
		}

		private sealed class Listener
		{
			private readonly object fSource;
			private readonly EventInfo fEvent;
			private readonly Delegate fForward;
			private readonly WeakReference fTarget;
			private readonly MethodInfo fMethod;
			private readonly EventHandler<TEventArgs> fStaticHandler;

			public Listener(object source, EventInfo eventInfo, EventHandler<TEventArgs> handler)
			{
				fSource = source;
				fEvent = eventInfo;
				fMethod = handler.Method;
				if (handler.Target == null) fStaticHandler = handler;
				else fTarget = new WeakReference(handler.Target);
				fForward = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, nameof(Raise));
				eventInfo.AddEventHandler(source, fForward);
			}

			private void Raise(object sender, TEventArgs e)
			{
				if (fStaticHandler != null)
				{
					fStaticHandler(sender, e);
					return;
				}
				var target = fTarget.Target;
				if (target == null) fEvent.RemoveEventHandler(fSource, fForward);
				else fMethod.Invoke(target, new object[] { sender, e });
			}
		}
	}
}
