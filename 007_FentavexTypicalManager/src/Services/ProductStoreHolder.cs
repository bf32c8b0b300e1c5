/*
 * Creates its instance product store and its filter formatter lazily on first access and keeps
 * both for later reads.
 */
using JetBrains.Annotations;
using System;

namespace Fentavex.TypicalManager.Services
{
	internal sealed class ProductStoreHolder : INodeSource, IDisposable
    {
        private InstanceProductStore _infoScope;

        private IFilterFormatter _node;

        [NotNull]
        internal InstanceProductStore ProductStore =>
            _infoScope ?? (_infoScope = new InstanceProductStore());

        IFilterFormatter INodeSource.Node =>
            _node ?? (_node = ServiceLocator.Resolve<IFilterFormatter>());

        public void Dispose()
        {
            // The null check skips a store that was never requested, so disposing does not create
            // one.
            _infoScope?.Dispose();
        }
    }
}
