/*
 * Maps each XPO Session to its ProductStoreHolder through one static table that every instance of
 * the registry shares.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.Services
{
	internal sealed partial class SessionStoreRegistry : INodeResolver
    {
        #region Fields

        static readonly System.Collections.Generic.Dictionary<Session, ProductStoreHolder> _itemCache = new System.Collections.Generic.Dictionary<Session, ProductStoreHolder>();

        #endregion
    }
}
