using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// How the I/O position screen reads a channel: whether its I/O type and signal type are chosen from preferred
    /// configurations, and which types it takes; and the order of a panel's module I/O.
    /// </summary>
    internal static class IoChannelExtensions
    {
        /// <summary>True while the channel offers only its preferred configurations.</summary>
        public static bool IsPreference(this IIoChannel channel) => channel.UsePreferenceConfigurationsOnly;

        /// <summary>The signal type is chosen in preference mode once an I/O type is chosen, since it depends on it.</summary>
        public static bool IsSignalTypePreference(this IIoChannel channel) => channel.IsPreference() && channel.SelectedIoType != null;

        /// <summary>The I/O types the channel takes, joined into one text as PossibleIOSignalTypes joins its signal types.</summary>
        public static string Required(this IoChannel channel) => string.Join("; ", channel.GetAllowedIoTypes().Select(t => t.Name));

        public static string RequiredSignalType(this IoChannel channel) => channel.PossibleIOSignalTypes;

        public static string GetIoSignalTypesAsString(this IoChannel channel) => channel.PossibleIOSignalTypes;

        /// <summary>Whether module I/O on the channel uses one of the configurations: its chosen type and signal type.</summary>
        public static bool HasIoChannelConfigurationInUse(this IoChannel channel, IEnumerable<IoChannelConfigurationDto> configurations)
            => channel.ModuleIo != null && configurations.Any(c => c.IoType == channel.SelectedIoType && c.IoSignalType == channel.SelectedIoSignalType);

        /// <summary>Deletes the channel's configurations that match one of the given ones.</summary>
        public static void RemoveIoChannelConfiguration(this IoChannel channel, IEnumerable<IoChannelConfigurationDto> configurations)
        {
            foreach (var configuration in channel.IoChannelConfigurations.Where(c => configurations.Any(d => d.MatchesConfiguration(c))).ToList())
                configuration.Delete();
        }

        /// <summary>With no type chosen on the channel, the I/O type its module I/O has.</summary>
        public static string UseIoTypeValueFromModuleIo(this IoChannel channel) => channel.ModuleIo?.IoType?.Name;

        public static string UseIoSignalTypeValueFromModuleIo(this IoChannel channel) => channel.ModuleIo?.IoSignalType?.Name;

        /// <summary>Module I/O by the position and number of its channel; those without a channel last.</summary>
        public static List<IModuleIo> OrderByConfigurationChannelNumberWithFilter(this IEnumerable<IModuleIo> moduleIos)
            => moduleIos.Where(m => m != null).OrderBy(m => m.IoChannel == null)
                .ThenBy(m => m.IoChannel?.Position).ThenBy(m => m.IoChannel?.Channel).ToList();
    }
}
