/*
 * One stored configuration of an IO channel, naming an IO type, a signal type and a terminal, with
 * a preference flag and ten extra value slots.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoChannelConfiguration : IFentavexOid
    {
        bool IsPreference { get; }
        string IoTerminal { get; }

        IIoChannel IoChannel { get; }
        IIoType IoType { get; }
        IIoSignalType IoSignalType { get; }
        /// <summary>
        /// AdditionalValue01 to AdditionalValue10 use two-digit numbering that matches the
        /// IoAdditionalValue01 to IoAdditionalValue10 slots on IIoChannel.
        /// </summary>
        string AdditionalValue01 { get; }
        string AdditionalValue02 { get; }
        string AdditionalValue03 { get; }
        string AdditionalValue04 { get; }
        string AdditionalValue05 { get; }
        string AdditionalValue06 { get; }
        string AdditionalValue07 { get; }
        string AdditionalValue08 { get; }
        string AdditionalValue09 { get; }
        string AdditionalValue10 { get; }
    }
}
