/*
 * Keeps a lazily resolved library product service, a service container of its own, and fields for
 * a library product and a root product structure id, which the constructor leaves unset.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class LibraryProductTracker : ILibraryProductManager
    {
        readonly Lazy<ILibraryProductService> m_LibraryProductService;
        ILibraryProduct m_LibraryProduct;
        Guid m_RootProductStructureId;
        readonly ServiceContainer m_ServiceContainer;

        public LibraryProductTracker(Lazy<ILibraryProductService> libraryProductService)
        {
            m_ServiceContainer = new ServiceContainer();
            ArgumentGuard.CastAs<Lazy<ILibraryProductService>>(libraryProductService, ResourceStrings.GetMessage(62530));
            m_LibraryProductService = libraryProductService;
        }

        /// <summary>
        /// Fixed at 30000 milliseconds, that is 30 seconds.
        /// </summary>
        public int TimeoutMilliseconds => 30000;
    }
}
