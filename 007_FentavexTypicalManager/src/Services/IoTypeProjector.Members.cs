/*
 * Copies I/O settings onto I/O channels: either a full configuration onto one channel, or one
 * channel's type, signal type and terminal onto others. It also sets a channel's module or type
 * directly, and every value is assigned as it is, without checks.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class IoTypeProjector
    {
        /// <summary>
        /// The channel takes the configuration's I/O type, signal type, terminal and additional values.
        /// </summary>
        public void ApplyConfiguration(IoChannel channel, IoChannelConfiguration configuration)
        {
            // Every listed property is overwritten from the configuration, so none of the
            // channel's earlier values for them survive.
            channel.SelectedIoType = configuration.IoType;
            channel.SelectedIoSignalType = configuration.IoSignalType;
            channel.IoTerminal = configuration.IoTerminal;
            channel.IoAdditionalValue01 = configuration.AdditionalValue01;
            channel.IoAdditionalValue02 = configuration.AdditionalValue02;
            channel.IoAdditionalValue03 = configuration.AdditionalValue03;
            channel.IoAdditionalValue04 = configuration.AdditionalValue04;
            channel.IoAdditionalValue05 = configuration.AdditionalValue05;
            channel.IoAdditionalValue06 = configuration.AdditionalValue06;
            channel.IoAdditionalValue07 = configuration.AdditionalValue07;
            channel.IoAdditionalValue08 = configuration.AdditionalValue08;
            channel.IoAdditionalValue09 = configuration.AdditionalValue09;
            channel.IoAdditionalValue10 = configuration.AdditionalValue10;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the module is not a ModuleIo; a null module
        /// clears the channel's module.
        /// </summary>
        public void AssignModule(IoChannel channel, IModuleIo module) => channel.ModuleIo = (ModuleIo)module;

        public void SetIoType(IoChannel channel, IoType ioType) => channel.SelectedIoType = ioType;

        /// <summary>
        /// The other channels take this channel's I/O type, signal type and terminal.
        /// </summary>
        public void SetChannels(IoChannel channel, IEnumerable<IoChannel> channels)
        {
            // Additional values are not copied; if the source channel appears in the list it is
            // copied onto itself, which leaves it unchanged.
            foreach (var other in channels)
            {
                other.SelectedIoType = channel.SelectedIoType;
                other.SelectedIoSignalType = channel.SelectedIoSignalType;
                other.IoTerminal = channel.IoTerminal;
            }
        }
    }
}
