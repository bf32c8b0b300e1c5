/*
 * Declares the project spare I/O service. It assigns spare I/Os to panels or to items, gets the
 * spare I/Os for a panel with or without a list of items, and lists the module I/Os for one spare.
 * It also refreshes the spares and exposes a progress controller.
 */
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services
{
    public interface IProjectSpareIoService
    {
        IGuiProgressController ProgressController { get; }

        #region project

        void AssignSparesToPanels(IEnumerable<IProjectSpareIo> spareIos, List<Panel> panels);

        void AssignSparesToItems(IEnumerable<IProjectSpareIo> spareIos, List<IFentavexBase> items);

        /// <summary>
        /// Returns a DevExpress XPO XPCollection of the concrete ModuleIo class rather than a plain
        /// sequence of IModuleIo.
        /// </summary>
        XPCollection<ModuleIo> GetModuleIoCollection();

        IEnumerable<IModuleIo> GetModuleIosForSpare(IProjectSpareIo spareIo);

        IEnumerable<IProjectSpareIo> GetSpareIos(List<IFentavexBase> items, Panel panel);

        IEnumerable<IProjectSpareIo> GetSpareIos(Panel panel);

        void RefreshSpareIos();

        #endregion
    }
}
