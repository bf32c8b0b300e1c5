/*
 * Keeps the library product manager and service, each created on first Value access, and the
 * delete-entity service.
 */
using System;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
  partial class ProductsController
  {
    private readonly Lazy<ILibraryProductManager> fLockingService;
    private readonly Lazy<ILibraryProductService> fLibraryProductService;
    private readonly IDeleteEntityService fDeleteEntityService;
  }
}
