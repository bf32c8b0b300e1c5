/*
 * An IO channel within an IO unit and a module IO. It has a position, a channel number and a
 * terminal, a selected IO type and signal type, a list of channel configurations and ten extra
 * value slots. It can also own linked items.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoChannel : IFentavexOid, ILinkedOwner
    {
        /// <summary>
        /// Address is the only member with a setter; everything else is read-only through this
        /// contract.
        /// </summary>
        string Address { get; set; }
        bool IsRoot { get; }
        Guid RootLibraryId { get; }
        Guid OwnerDefinitionId { get; }
        string IoTerminal { get; }
        int Position { get; }
        int Channel { get; }
        bool UsePreferenceConfigurationsOnly { get; }

        IIoUnit IoUnit { get; }
        IModuleIo ModuleIo { get; }
        IIoType SelectedIoType { get; }
        IIoSignalType SelectedIoSignalType { get; }
        IEnumerable<IIoChannelConfiguration> IoChannelConfigurations { get; }

        /// <summary>
        /// PossibleIOSignalTypes and IsSpareAsString are plain strings rather than a collection and
        /// a bool, so callers that need structured values must parse them.
        /// </summary>
        string PossibleIOSignalTypes { get; }
        string IoAdditionalValue01 { get; }
        string IoAdditionalValue02 { get; }
        string IoAdditionalValue03 { get; }
        string IoAdditionalValue04 { get; }
        string IoAdditionalValue05 { get; }
        string IoAdditionalValue06 { get; }
        string IoAdditionalValue07 { get; }
        string IoAdditionalValue08 { get; }
        string IoAdditionalValue09 { get; }
        string IoAdditionalValue10 { get; }
        string IsSpareAsString { get; }
    }
}
