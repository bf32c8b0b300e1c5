/*
 * Declares the electrical typical service. It finds or gets a typical for a company standard and
 * builds a typical key from a standard, a code and a name. It also loads typicals and selections
 * from name or code strings, lists templates in several groupings, imports and exports items,
 * reports bundle states and resets.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services
{
    public interface ITypicalElectricalService
    {
        IGuiProgressController ProgressController { get; }

        ITypicalElectrical FindTypicalElectrical(ICompanyStandard companyStandard, string code, string name);

        ITypicalElectrical GetTypicalElectrical(ICompanyStandard companyStandard);

        string BuildTypicalKey(ICompanyStandard companyStandard, string code, string name);

        /// <summary>
        /// The names, like the codes below, arrive as a single string while the result is a
        /// sequence, so splitting the string into several values is up to the implementation.
        /// </summary>
        IEnumerable<ITypicalElectrical> LoadTypicalsByName(string names);

        IEnumerable<ISelectionTypicalElectrical> LoadSelectionsByName(string names);

        IEnumerable<ISelectionTypicalElectrical> LoadSelectionsByCode(string codes);

        IEnumerable<ISelectionTypicalElectrical> GetAllSelections();

        IEnumerable<ITemplateElectrical> GetAllTemplates();

        IEnumerable<ITemplateElectrical> GetActiveTemplates();

        IEnumerable<ITemplateElectrical> GetTemplatesForReview();

        IEnumerable<ITemplateElectrical> GetObsoleteTemplates();

        IEnumerable<ITemplateElectrical> GetDefaultTemplates();

        void ImportItems(List<IFentavexBase> items);

        void ExportItems(List<IFentavexBase> items);

        Dictionary<string, bool> GetBundleStates();

        void Reset();
    }
}
