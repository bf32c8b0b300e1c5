using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// What each drawing-tool tab gives the base: its manufacturer (the tab's name), its own library templates,
    /// its stored output path, and its generator.
    /// </summary>
    internal abstract partial class ElectricalLocationTabBaseController
    {
        protected abstract string Manufacturer { get; }

        protected abstract IEnumerable<ITemplateElectrical> GetLibraryElectricalTemplatesOfPlugin();

        protected abstract string GetGeneratePopupOutputPath();

        protected abstract void SetGeneratePopupOutputPath(string path);

        protected abstract string GenerateElectricalStructure(bool generateSelection, string selectedPath, IList<IEntityBase> collection);
    }
}
