using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Dto
{
    /// <summary>
    /// What the licence manager tells about the licence in use.
    /// </summary>
    public class LicenseInfo
    {
        public string CompanyName { get; set; }
        public string KeyId { get; set; }
        public string ProductName { get; set; }
        public KeyTypes KeyType { get; set; }
    }
}
