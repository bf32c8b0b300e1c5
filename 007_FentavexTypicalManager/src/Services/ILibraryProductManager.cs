/*
 * Manages library products: attaching one, deriving its key, validating it into a
 * ValidationStatusDto, and refreshing either every product or a single one. ProductCount gives the
 * product count.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
public interface ILibraryProductManager
	{
	int ProductCount { get; }
	void Attach(ILibraryProduct product);
	string GetProductKey(ILibraryProduct product);
	ValidationStatusDto Validate(ILibraryProduct product);
	void Refresh();
	void Refresh(ILibraryProduct product);
	}
}
