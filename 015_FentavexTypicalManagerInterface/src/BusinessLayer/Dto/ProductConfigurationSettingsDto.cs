namespace Fentavex.TypicalManager.Interface.BusinessLayer.Dto
{
    /// <summary>
    /// Settings data of a product configuration.
    /// </summary>
    public class ProductConfigurationSettingsDto
    {
        public System.Guid ProductItemId { get; set; }
        public Enum.ProductConfigurationSettingType ProductConfigurationSettingType { get; set; }
    }
}
