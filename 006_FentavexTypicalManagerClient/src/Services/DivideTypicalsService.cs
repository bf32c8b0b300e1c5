using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// Divides project typicals over the page templates of the active project's electrical locations: in grid order
    /// (or by I/O address), each goes onto the last page of its page type where it still fits, else onto a new page
    /// made from the page type's template, placed after that page.
    /// </summary>
    internal class DivideTypicalsService
    {
        private readonly IList<ISelectionTypicalElectrical> fTypicals;
        private readonly DivideSetting fDivideSetting;

        public DivideTypicalsService(IList<ISelectionTypicalElectrical> typicals, DivideSetting divideSetting)
        {
            fTypicals = typicals;
            fDivideSetting = divideSetting;
        }

        private static ILinkerService Linker => ServiceLocator.Get<ILinkerService>();

        /// <summary>
        /// Returns the typicals placed on pages; the first typical that cannot be placed stops the division with its message.
        /// </summary>
        public IList<IFentavexBase> DivideTypicalsFromTypicalsGrid(Action<DivideTypicalsProgress> progress, out string message)
        {
            message = null;
            var added = new List<IFentavexBase>();
            var project = ServiceLocator.Get<IProjectService>().ActiveProject;
            var typicals = Ordered().ToList();
            for (var i = 0; i < typicals.Count && message == null; i++)
            {
                progress(new DivideTypicalsProgress(WaitAction.DividingTypicals, i + 1, typicals.Count));
                var page = GetPage(project, typicals[i], progress, out message);
                var linked = page == null ? new List<ILinked>() : Linker.Link(page, new List<ILinked> { typicals[i] }, page.TypicalElectricals.Count());
                if (page != null && linked.Count == 0)
                    message = Linker.FailMessage;
                TemplateElectricalUpdater.Update(page);
                added.AddRange(linked.OfType<IFentavexBase>());
            }
            return added;
        }

        private IEnumerable<ISelectionTypicalElectrical> Ordered() => fDivideSetting == DivideSetting.IOPOSITION
            ? fTypicals.OrderBy(t => Channel(t) == null).ThenBy(t => Channel(t)?.Address, StringComparer.Ordinal)
            : fTypicals;

        private static IIoChannel Channel(ISelectionTypicalElectrical typical)
            => typical.ModuleElectrical?.IsLinkedToIo == true ? typical.ModuleElectrical.ModuleIo?.IoChannel : null;

        /// <summary>
        /// The last page of the typical's page type when the typical asks for no new page and fits after its typicals;
        /// else a new page copied from the page type's template, after that page or into the project's first location.
        /// </summary>
        private static ITemplateElectrical GetPage(IProject project, ISelectionTypicalElectrical typical, Action<DivideTypicalsProgress> progress, out string message)
        {
            message = null;
            var type = typical.TemplateTypeElectrical;
            if (typical.IsTemplateTypical)
                message = Language.GetString("Warning_CannotDivideTypicalTemplateTypical");
            else if (type == null)
                message = Language.GetString("Error_TemplateTypeNotSet");
            else if (type.TemplateElectrical == null)
                message = Language.GetString("Error_TemplateTypeHasNoTemplate");
            if (message != null)
                return null;

            var last = project.ElectricalLocations.SelectMany(l => l.TemplateElectricals.OrderBy(t => t.SequenceNumber))
                .LastOrDefault(t => t.TemplateTypeElectrical == type);
            if (last != null && !typical.NewTemplate && Fits(last, typical))
                return last;

            var location = last?.ElectricalLocation ?? project.ElectricalLocations.FirstOrDefault();
            if (location == null)
            {
                message = Language.GetString("Warning_NoLocationsInLocationFormat");
                return null;
            }
            progress(new DivideTypicalsProgress(WaitAction.CopyingToProject, 0, 0));
            var page = Linker.Link(location, type.TemplateElectrical, last == null ? location.TemplateElectricals.Count() : last.SequenceNumber + 1) as ITemplateElectrical;
            if (page == null)
                message = Linker.FailMessage;
            return page;
        }

        /// <summary>
        /// Whether the typical fits on the page after its typicals, laid out as TemplateElectricalUpdater lays them out.
        /// </summary>
        private static bool Fits(ITemplateElectrical page, ISelectionTypicalElectrical typical)
        {
            double x = page.OffSetX, y = page.OffSetY;
            foreach (var placed in page.TypicalElectricals)
            {
                if (placed.PlacementDirection == Direction.Vertical)
                    y += placed.Height;
                else
                    x += placed.Width;
            }
            return page.TypicalCanBePlaced(x, y, typical);
        }
    }
}
