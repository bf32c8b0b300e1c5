/*
 * String constants used as image identifiers across the client. Some constant names differ from
 * their values, for example FOLDER is "VisitorFolder" and IO_OK is "IOWarningOK", so lookups
 * depend on the value rather than the name.
 */
namespace Fentavex.TypicalManager.Client.Constants
{
    internal class ApplicationImageName
    {
        public const string ATTRIBUTE = "Attribute";
        public const string ELECTRICAL = "Electrical";
        public const string LOGICAL = "Logical";
        public const string SCADA = "Scada";
        public const string IO = "Io";
        public const string PRODUCT_INTERFACE = "ProductInterface";
        public const string DOCUMENT = "Document";
        public const string GREEN = "Green";
        public const string ORANGE = "Orange";
        public const string ORANGE_OPEN = "OrangeOpen";
        public const string FOLDER = "VisitorFolder";
        public const string HELP = "Help";
        public const string PANEL = "Panel";
        public const string PANEL_OK = "PanelOK";
        public const string PANEL_WARNING_OPEN = "PanelWarningOpen";
        public const string IO_OK = "IOWarningOK";
        public const string IO_WARNING_OPEN = "IOWarningOpen";
        public const string IO_WARNING_FILLED = "IOWarningFilled";
        public const string ELECTRICAL_TEMPLATE_WARNING_OPEN = "ElectricalTemplateWarningOpen";
        public const string ELECTRICAL_TYPICAL_WARNING_CLOSED = "ElectricalTypicalWarningClosed";
        public const string ProductNotSelected = "ProductNotSelected";
    }
}
