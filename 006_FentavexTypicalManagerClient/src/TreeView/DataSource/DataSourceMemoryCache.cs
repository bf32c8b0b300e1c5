/*
 * Wraps a named System.Runtime.Caching.MemoryCache so callers can store objects under string keys
 * and read them back cast to a reference type. Each Set gives its entry an absolute expiry
 * CacheTimeInMinutes after the write, so an entry goes away twenty minutes later whether or not it
 * was read.
 */
using System;
using System.Runtime.Caching;

namespace Fentavex.TypicalManager.Client.TreeView.DataSource
{
    internal class DataSourceMemoryCache
    {
        #region Fields

        private readonly MemoryCache fCache;
        /// <summary>
        /// The lifetime is absolute, not sliding: an entry set at minute 0 is gone by minute 20
        /// even if it was read at minute 19.
        /// </summary>
        public const int CacheTimeInMinutes = 20;

        #endregion

        #region Constructors

        public DataSourceMemoryCache(string name)
        {
            // Passing a null configuration gives this cache the default MemoryCache settings.
            fCache = new MemoryCache(name, null);
        }

        #endregion

        #region Methods

        public T Get<T>(string key) 
            where T : class
        {
            // A missing or expired key gives null, and so does a stored object that is not a T.
            return fCache.Get(key) as T;
        }

        public void Set(string key, object value)
        {
            fCache.Set(key, value, DateTimeOffset.Now.AddMinutes(CacheTimeInMinutes));
        }

        public bool TryGet<T>(string key, out T value) 
            where T : class
        {
            if (!fCache.Contains(key))
            {
                value = default(T);
                return false;
            }

            // A present key returns true even when the stored object is not a T; in that case
            // value comes back null.
            value = fCache.Get(key) as T;
            return true;
        }

        #endregion
    }
}
