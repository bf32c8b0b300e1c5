using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
	internal sealed partial class SessionStoreRegistry
	{
		/// <summary>
		/// The store holder of the item's session, made on the session's first use.
		/// </summary>
		public INodeSource ResolveNode(IFentavexBase item)
		{
			var session = item.AsSessionProvider().Session;
			lock (_itemCache)
			{
				if (!_itemCache.TryGetValue(session, out var holder))
					_itemCache[session] = holder = new ProductStoreHolder();
				return holder;
			}
		}
	}
}
