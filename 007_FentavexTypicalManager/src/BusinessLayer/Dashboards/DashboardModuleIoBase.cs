/*
 * Holds the I/O signal fields shared by I/O module rows: text, address, data type, type, signal
 * type, symbolic name, terminal, a spare flag, position, priority, ten free-form values and the
 * I/O unit. The document, electrical, logical and SCADA modules point at this type through IoLink,
 * so they can refer to any DashboardModuleIoBase, including a DashboardModuleIo. Values are stored
 * as given; nothing here parses or validates them.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardModuleIoBase : DashboardModuleBase
    {
        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O text")]
        public string IoText { get; set; }

        /// <summary>
        /// Named IoChannel but captioned as the I/O address, so grids show it under that heading
        /// while code must use IoChannel.
        /// </summary>
        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O address")]
        public string IoChannel { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O data type")]
        public string IoDataType { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O type")]
        public string IoType { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O signal type")]
        public string IoSignalType { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O symbolic")]
        public string IoSymbolic { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O terminal")]
        public string IoTerminal { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O spare")]
        public bool IsSpare { get; set; }

        /// <summary>
        /// Position is text here, whereas DashboardIoUnit and DashboardIoStation hold Position as
        /// int, so comparing across them needs a conversion.
        /// </summary>
        public string Position { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// AdditionalValue1 to AdditionalValue10 are ten independent text slots with no meaning
        /// fixed in this code.
        /// </summary>
        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 1")]
        public string AdditionalValue1 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 2")]
        public string AdditionalValue2 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 3")]
        public string AdditionalValue3 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 4")]
        public string AdditionalValue4 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 5")]
        public string AdditionalValue5 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 6")]
        public string AdditionalValue6 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 7")]
        public string AdditionalValue7 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 8")]
        public string AdditionalValue8 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 9")]
        public string AdditionalValue9 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O additional value 10")]
        public string AdditionalValue10 { get; set; }

        [DXDisplayName(typeof(DashboardModuleIo), "", "", "I/O unit")]
        public DashboardIoUnit IoUnit { get; set; }
    }
}
