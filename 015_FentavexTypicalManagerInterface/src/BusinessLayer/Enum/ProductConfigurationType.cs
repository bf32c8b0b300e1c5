/*
 * Product configuration parts, 0 to 6; Io equals IO (3) and ProductInterface equals Interfaces
 * (1).
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum ProductConfigurationType
    {
        Attributes = 0,
        Interfaces = 1,
        Document = 2,
        IO = 3,
        Logical = 4,
        Scada = 5,
        Electrical = 6,
        Io = IO,
        ProductInterface = Interfaces,
    }
}
