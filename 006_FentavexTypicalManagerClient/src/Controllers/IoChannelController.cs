/*
 * Shows I/O channel configurations in a BaseGridUC grid and lets the user mark selected rows as
 * preferred channels. The constructor configures the grid once: columns, default sort, hidden
 * copy/create/delete buttons, and a selection toggle that writes the IsPreference flag. Callers
 * then pass either I/O units or I/O channels. The unit overload flattens them to channels, and the
 * channel overload flattens those to configurations and reloads the grid. Column fields and sort
 * keys are built from the same nameof property paths, so they stay aligned when properties are
 * renamed.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Utils;
using Text = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class IoChannelController
    {
        #region ctor

        public IoChannelController()
        {
            BaseGridUC = new BaseGridUC(GuiView.NotDefined);
            // Columns are configured before the sorting handler is attached and
            // SortWithDefaultOrder runs, so the sort keys name columns that already exist.
            BaseGridUC.GridController.Configure(null, GetDisplayFields());
            BaseGridUC.OnGetDefaultSorting += OnGetDefaultIoChannelSorting;
            BaseGridUC.OnSelectionStatusChanged += IoChannelUC_OnPreferenceStatusChanged;
            // The default-sort handler is subscribed above this call, so it is already in place
            // when the grid applies its default order.
            BaseGridUC.SortWithDefaultOrder();
            BaseGridUC.ShowCopyingButton = false;
            BaseGridUC.ShowCreateNewButton = false;
            BaseGridUC.ShowDeletingButton = false;
            BaseGridUC.Caption = Text.Caption_Configuration;
            // The two captions label the set and remove actions of the selection toggle, whose
            // bool result arrives as status in the handler below.
            BaseGridUC.SetItemSelectCaptions(Text.Caption_SetPreference, Text.Caption_RemovePreference);
        }

        /// <summary>
        /// Sets IsPreference to status on every selected configuration object in place. A sender
        /// that is not a BaseGridUC is ignored, and nothing is committed here.
        /// </summary>
        private void IoChannelUC_OnPreferenceStatusChanged(object sender, bool status)
        {
            var control = sender as BaseGridUC;

            if (control != null)
                foreach (IoChannelConfiguration ioChannelConfiguration in control.GetSelectedRecords<IoChannelConfiguration>())
                    ioChannelConfiguration.IsPreference = status;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Assigned only in the constructor; the owning view embeds this grid.
        /// </summary>
        internal BaseGridUC BaseGridUC { get; private set; }

        internal void UpdateIoChannelConfigurationUC(IEnumerable<IoChannel> ioChannels)
        {
            "ioChannels".CheckArgumentNull(ioChannels);

            // Passing false disables loading, so the XPDevExpress collection stays empty except
            // for the objects added below, bound to the shared unit of work.
            XPCollection<IoChannelConfiguration> ioChannelConfigurationDs =
                new XPCollection<IoChannelConfiguration>(ConnectionManager.Default.UnitOfWork, false);

            // Configurations are added in channel order, then in each channel's own order; an
            // empty input leaves the grid empty.
            ioChannelConfigurationDs.AddRange(ioChannels.SelectMany(x => x.IoChannelConfigurations));

            // Reload replaces the grid's data source each time, so consecutive calls do not
            // accumulate rows.
            BaseGridUC.GridController.Reload(ioChannelConfigurationDs);
        }

        internal void UpdateIoChannelConfigurationUC(IEnumerable<IoUnit> ioUnits)
        {
            "ioUnits".CheckArgumentNull(ioUnits);
            
            // Delegates to the channel overload, e.g. two units with three channels each pass six
            // channels on.
            UpdateIoChannelConfigurationUC(ioUnits.SelectMany(x => x.IoChannels));
        }

        #endregion

        #region private methods

        /// <summary>
        /// Nested paths such as IoChannel.IoUnit.Name display related objects' properties. The ten
        /// AdditionalValue columns share one resource header with a numeric suffix, e.g.
        /// AdditionalValue03 gets that text followed by " 3".
        /// </summary>
        private List<GridField> GetDisplayFields()
        {
            string additionalValue = Text.Gridheader_IoAdditionalValue;

            List<GridField> fields = new List<GridField>
            {
                new GridField(typeof(string), $"{nameof(IoChannelConfiguration.IoChannel)}.{nameof(IoChannel.IoUnit)}.{nameof(IoUnit.Name)}", Text.Gridheader_IoUnitName),
                new GridField(typeof(string), $"{nameof(IoChannelConfiguration.IoChannel)}.{nameof(IoChannel.Channel)}", Text.Gridheader_IoChannel),
                new GridField(typeof(string), $"{nameof(IoChannelConfiguration.IoType)}.{nameof(IoType.Name)}", Text.Gridheader_IoType),
                new GridField(typeof(string), $"{nameof(IoChannelConfiguration.IoSignalType)}.{nameof(IoSignalType.Name)}", Text.Gridheader_IoSignalType),
                new GridField(typeof(string), nameof(IoChannelConfiguration.IoTerminal), Text.Gridheader_IoTerminal, false),
                new GridField(typeof(bool), nameof(IoChannelConfiguration.IsPreference), Text.Gridheader_IOPreferenceChannel, false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue01), string.Concat(additionalValue, " 1"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue02), string.Concat(additionalValue, " 2"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue03), string.Concat(additionalValue, " 3"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue04), string.Concat(additionalValue, " 4"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue05), string.Concat(additionalValue, " 5"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue06), string.Concat(additionalValue, " 6"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue07), string.Concat(additionalValue, " 7"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue08), string.Concat(additionalValue, " 8"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue09), string.Concat(additionalValue, " 9"), false),
                new GridField(typeof(string), nameof(IoChannelConfiguration.AdditionalValue10), string.Concat(additionalValue, " 10"), false)
            };

            return fields;
        }

        /// <summary>
        /// All four keys sort ascending and repeat the first four field paths from GetDisplayFields
        /// exactly, so renaming a path in one place requires the same change in the other.
        /// </summary>
        internal void OnGetDefaultIoChannelSorting(object sender, SortingEventArgs e)
        {
            e.ColumnSortings = new Dictionary<string, ColumnSortOrder>
            {
                { $"{nameof(IoChannelConfiguration.IoChannel)}.{nameof(IoChannel.IoUnit)}.{nameof(IoUnit.Name)}", ColumnSortOrder.Ascending },
                { $"{nameof(IoChannelConfiguration.IoChannel)}.{nameof(IoChannel.Channel)}", ColumnSortOrder.Ascending },
                { $"{nameof(IoChannelConfiguration.IoType)}.{nameof(IoType.Name)}", ColumnSortOrder.Ascending },
                { $"{nameof(IoChannelConfiguration.IoSignalType)}.{nameof(IoSignalType.Name)}", ColumnSortOrder.Ascending }
            };
        }

        #endregion
    }
}
