/*
 * Contract for a collection of project products, with flags for whether adding and removing are
 * allowed, lookups of all, matching or named products, and edits that include removal by project
 * and clearing.
 */
namespace Fentavex.TypicalManager.Services
{
	using System.Collections.Generic;

	using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

	internal interface IProjectProductCollection<TProduct>
		where TProduct : IProjectProduct
	{
		bool CanAdd { get; }

		bool CanRemove { get; }

		IList<TProduct> GetAll();

		IList<TProduct> GetMatching(TProduct product);

		TProduct FindByName(string name);

		void Add(TProduct product);

		void Replace(TProduct oldProduct, TProduct newProduct);

		void Remove(TProduct product);

		void RemoveFromProject(IProject project);

		void Clear();
	}
}
