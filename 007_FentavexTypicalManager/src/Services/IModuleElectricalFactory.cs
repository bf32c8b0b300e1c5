/*
 * Extends IModuleProvider for IModuleElectrical with two ways to build an electrical module for a
 * company standard: from a typical object or from a typical code string.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public interface IModuleElectricalFactory : IModuleProvider<IModuleElectrical>
    {
        IModuleElectrical CreateFromTypical(ICompanyStandard companyStandard,
            ITypicalElectrical typical);

        IModuleElectrical CreateFromTypicalCode(ICompanyStandard companyStandard,
            string code);
    }
}
