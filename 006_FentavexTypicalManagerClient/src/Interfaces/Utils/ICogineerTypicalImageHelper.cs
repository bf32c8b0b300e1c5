/*
 * Declares lookups of tooltip text for Cogineer instance templates, instance typicals and
 * typicals, and a check whether a typical electrical came in with the last import. It also
 * declares cache control, either clearing all caches or removing one typical group by name.
 */
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects.FentavexCogineer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface ICogineerTypicalImageHelper
    {
        void ClearCaches();

        string GetCogineerInstanceTemplateImageToolTipText(Configuration configuration);

        string GetCogineerInstanceTypicalImageToolTipText(ITypicalElectrical typicalElectrical);

        string GetCogineerTypicalImageToolTipText(ITypicalElectrical typicalElectrical);

        bool IsTypicalImportedOnLastImport(ITypicalElectrical typicalElectrical);

        void RemoveTypicalGroupFromCache(string cogineerTypicalGroup);
    }
}
