using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A row of a panel's I/O overview: for an I/O type and signal type, the I/O the panel holds (Amount), the channels
    /// of its units that can take it (Available: a channel's selected type, or else its configurations) and what is left
    /// (Spare); after them a total row for the I/O type.
    /// </summary>
    public class IoOverViewRecord
    {
        public string Name { get; private set; }

        public string SignalType { get; private set; }

        public int Available { get; private set; }

        public string AvailableAsString => Available.ToString();

        public int Amount { get; private set; }

        public int Spare => Available - Amount;

        /// <summary>The spare as a share of the available channels, in percent; 0 without channels.</summary>
        public double Percent => Available == 0 ? 0 : Math.Round(100.0 * Spare / Available, 1);

        public bool IsTotalRecord { get; private set; }

        /// <summary>
        /// The panel's overview: a row for each I/O type and signal type that its I/O or its channels' configurations
        /// name, and a total row per I/O type, which counts each channel once.
        /// </summary>
        public static List<IoOverViewRecord> GetAll(Panel panel)
        {
            var ios = panel.ModuleIos.Where(io => io.IoType != null).ToList();
            var offers = panel.IoUnitBases.OfType<IoUnit>().SelectMany(u => u.IoChannels).SelectMany(c => c.SelectedIoType != null
                    ? new[] { (Channel: c, IoType: c.SelectedIoType, IoSignalType: c.SelectedIoSignalType) }
                    : c.IoChannelConfigurations.Where(k => k.IoType != null).Select(k => (Channel: c, k.IoType, k.IoSignalType)))
                .Distinct().ToList();
            var records = new List<IoOverViewRecord>();
            foreach (var type in ios.Select(io => io.IoType).Concat(offers.Select(o => o.IoType)).Distinct())
            {
                var typeIos = ios.Where(io => io.IoType == type).ToList();
                var typeOffers = offers.Where(o => o.IoType == type).ToList();
                foreach (var signalType in typeIos.Select(io => io.IoSignalType).Concat(typeOffers.Select(o => o.IoSignalType)).Distinct())
                    records.Add(new IoOverViewRecord
                    {
                        Name = type.Name, SignalType = signalType?.Name,
                        Amount = typeIos.Count(io => io.IoSignalType == signalType), Available = typeOffers.Count(o => o.IoSignalType == signalType)
                    });
                records.Add(new IoOverViewRecord
                {
                    Name = type.Name, IsTotalRecord = true, Amount = typeIos.Count, Available = typeOffers.Select(o => o.Channel).Distinct().Count()
                });
            }
            return records;
        }
    }
}
