/*
 * Declares the provider for module I/O data. It returns module I/Os, I/O types, signal types,
 * symbolics, stations, unit bases and channels, and it adds new types, symbolics and text items.
 * It also assigns signal types to a module I/O and divides or links module I/Os and channels
 * across panels. Several getters come in pairs, one without a session and one that takes an
 * IContextSession, and some members take a reload flag. A read-only progress controller is
 * exposed.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager.Services
{
    public interface IModuleIoProvider
    {
        IGuiProgressController ProgressController { get; }

        #region project

        IEnumerable<IModuleIo> GetModuleIos(bool reload);

        IEnumerable<IModuleIo> GetModuleIos(IContextSession session, bool reload);

        IEnumerable<IIoType> GetIoTypes();

        /// <summary>
        /// Unlike GetIoTypes, this returns the concrete IoType class and needs a session and a
        /// company standard.
        /// </summary>
        IEnumerable<IoType> GetIoTypesForStandard(IContextSession session, ICompanyStandard companyStandard, bool reload);

        IEnumerable<IIoSignalType> GetSignalTypes();

        IEnumerable<IoSignalType> GetSignalTypes(IContextSession session, ICompanyStandard companyStandard);

        IEnumerable<IIoSymbolic> GetSymbolicIos();

        IEnumerable<IIoSymbolic> GetSymbolicIos(IContextSession session);

        IEnumerable<IIoStation> GetIoStations();

        IEnumerable<IIoUnitBase> GetIoUnitBases();

        IEnumerable<IIoChannel> GetIoChannels();

        void AssignSignalTypes(IModuleIo moduleIo, IEnumerable<IIoSignalType> signalTypes);

        /// <summary>
        /// A new I/O type or signal type joins the active company standard.
        /// </summary>
        void AddIoType(IoType ioType);

        void AddIoSignalType(IoSignalType ioSignalType);

        /// <summary>The symbolic joins the active company standard.</summary>
        void AddIoSymbolic(IoSymbolic ioSymbolic);

        /// <summary>The text item joins the symbolic (none when no symbolic is given).</summary>
        void AddIoTextItem(IoTextItem ioTextItem, IoSymbolic ioSymbolic);

        IReadOnlyCollection<IModuleIo> GetPanelModuleIos(IPanel panel);

        /// <summary>
        /// This is the only DividePanels overload that returns a value. It takes a list of panels
        /// and a sort order given as pairs of a name string and a MoreLinq OrderByDirection, and it
        /// yields a DivideResult.
        /// </summary>
        DivideResult DividePanels(List<Panel> panels, List<(string, MoreLinq.OrderByDirection)> sortOrder);

        void DividePanels(IEnumerable<IModuleIo> moduleIos, Panel panel, IoChannel channel);

        void DividePanels(IEnumerable<IModuleIo> moduleIos, Panel panel, IoChannel channel, bool reload);

        void DividePanels(IEnumerable<IIoChannel> channels, Panel panel, IoChannel channel, bool reload);

        /// <summary>
        /// One overload returns ILinked results for the given channels; the other takes a list of
        /// panels and a reload flag and returns nothing.
        /// </summary>
        IList<ILinked> LinkChannelsToPanels(IEnumerable<IIoChannel> channels);

        void LinkChannelsToPanels(IList<Panel> panels, bool reload);

        IEnumerable<IModuleIo> GetAllModuleIos();

        #endregion
    }
}
