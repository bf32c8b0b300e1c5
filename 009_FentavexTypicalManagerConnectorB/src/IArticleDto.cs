/*
 * Describes an article record as the connector exposes it. It extends the identifier set with
 * descriptive text, audit fields, optional measurements, manufacturer, group and series data, and
 * custom field values.
 */
namespace Fentavex.TypicalManager.Connector.BeeFinity.Interfaces
{
    public interface IArticleDto : IArticleIdentifierDto
    {
        string TypeNumber { get; set; }
        string ArticleNumber { get; set; }
        bool PreferenceItem { get; set; }
        string Description { get; set; }
        string BuildDescription { get; set; }
        string OrderNumber { get; set; }
        string EAN { get; set; }
        string Notes { get; set; }
        string CreatedBy { get; set; }
        string LastChangedBy { get; set; }
        System.DateTime LastChanged { get; set; }
        /// <summary>
        /// Unlike LastChanged, this has only a getter, so each implementation decides its value.
        /// </summary>
        System.DateTime LastChangedDate { get; }
        /// <summary>
        /// The measurements are nullable, so null can mark a missing value apart from zero.
        /// </summary>
        double? Width { get; set; }
        double? Height { get; set; }
        double? Depth { get; set; }
        double? Weight { get; set; }
        double? HeatDissipation { get; set; }
        string ImageUrl { get; set; }
        string ImageSourceString { get; set; }
        string ManufacturerName { get; set; }
        string ManufacturerCode { get; set; }
        /// <summary>
        /// The manufacturer id is not nullable, while the group and series ids may be null.
        /// </summary>
        int ManufacturerId { get; set; }
        int? GroupId { get; set; }
        string GroupName { get; set; }
        int? SerieId { get; set; }
        string SerieName { get; set; }
        ICustomFieldValueDto[] CustomFieldValueDtos { get; set; }
    }
}
