/*
 * Ties project products to library products: it links a ProjectProduct with the LibraryProduct
 * passed as previous, lists a project's products, and deletes one.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
public interface IProjectProductService2
	{
	void LinkProjectProduct(ProjectProduct product,LibraryProduct previous);
	IEnumerable<IProjectProduct> GetProjectProducts(IProject typicalProject);
	void DeleteProjectProduct(ProjectProduct product);
	}
}
