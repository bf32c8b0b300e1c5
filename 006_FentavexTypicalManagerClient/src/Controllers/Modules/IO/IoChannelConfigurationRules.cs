using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.Modules.IO
{
    /// <summary>
    /// What the I/O position screen does to the selected channels: lock or unlock their module I/O, and set which of
    /// their configurations (I/O type and signal type) they use.
    /// </summary>
    internal class IoChannelConfigurationRules
    {
        /// <summary>Locks the module I/O of each selected channel that holds one.</summary>
        public void SetFromIoChannelToLocked(IList<IFentavexBase> items) => SetLocked(items, true);

        public void SetFromIoChannelToUnLocked(IList<IFentavexBase> items) => SetLocked(items, false);

        private static void SetLocked(IEnumerable<IFentavexBase> items, bool locked)
        {
            foreach (var channel in items.OfType<IIoChannel>().Where(c => c.ModuleIo != null))
                channel.ModuleIo.IsLocked = locked;
        }

        /// <summary>Each channel takes the I/O type and signal type of its preferred configuration, where it has one.</summary>
        public void SetFromPreferenceToConfiguration(IEnumerable<IoChannel> channels)
        {
            foreach (var channel in channels)
            {
                var preferred = channel.IoChannelConfigurations.FirstOrDefault(c => c.IsPreference);
                if (preferred == null)
                    continue;
                channel.SelectedIoType = preferred.IoType;
                channel.SelectedIoSignalType = preferred.IoSignalType;
            }
        }

        /// <summary>Each channel again allows all its configurations: no chosen type or signal type, no preference only.</summary>
        public void SetIoChannelToAllAllowed(IEnumerable<IoChannel> channels)
        {
            foreach (var channel in channels)
            {
                channel.SelectedIoType = null;
                channel.SelectedIoSignalType = null;
                channel.UsePreferenceConfigurationsOnly = false;
            }
        }

        /// <summary>
        /// Empty when the channels can be configured together: some are selected and all offer the same configurations
        /// as the first, whose configurations the dialog lists.
        /// </summary>
        public string CheckIoChannel(IEnumerable<IIoChannel> channels)
        {
            var selected = channels.ToList();
            if (selected.Count == 0)
                return Language.GetString("Warning_NoIoChannelSelected");
            var first = Configurations(selected[0]);
            return selected.All(c => Configurations(c).SetEquals(first)) ? string.Empty : Language.GetString("Warning_IoChannelsHaveOtherConfigurations");
        }

        private static HashSet<(IIoType, IIoSignalType)> Configurations(IIoChannel channel)
            => new HashSet<(IIoType, IIoSignalType)>(channel.IoChannelConfigurations.Select(c => (c.IoType, c.IoSignalType)));

        public IEnumerable<IIoChannelConfiguration> GetConfiguration(IIoChannel channel) => channel.IoChannelConfigurations;

        /// <summary>
        /// The chosen configuration becomes each channel's only preferred one (matched by I/O type and signal type), and
        /// the channel offers preferred configurations only.
        /// </summary>
        public void SetToPreference(List<IoChannel> channels, IoChannelConfiguration selected)
        {
            foreach (var channel in channels)
            {
                foreach (var configuration in channel.IoChannelConfigurations)
                    configuration.IsPreference = configuration.IoType == selected.IoType && configuration.IoSignalType == selected.IoSignalType;
                channel.UsePreferenceConfigurationsOnly = true;
            }
        }
    }
}
