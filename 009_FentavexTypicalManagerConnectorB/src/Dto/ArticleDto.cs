/*
 * Article record as the catalogue's JSON returns it, filled by property name, plus the custom
 * field values that the connector attaches afterwards.
 */
using System;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Newtonsoft.Json;

namespace Fentavex.TypicalManager.Connector.BeeFinity
{
    public class ArticleDto : ArticleIdentifierDto, IArticleDto
    {
        public string TypeNumber { get; set; }
        public string ArticleNumber { get; set; }
        public bool PreferenceItem { get; set; }
        public string Description { get; set; }
        public string BuildDescription { get; set; }
        public string OrderNumber { get; set; }
        public string EAN { get; set; }
        public string Notes { get; set; }
        public string CreatedBy { get; set; }
        public string LastChangedBy { get; set; }
        public DateTime LastChanged { get; set; }
        /// <summary>
        /// Has no setter, so deserialising ignores any value for it; the time of day is cut to
        /// midnight.
        /// </summary>
        public DateTime LastChangedDate => LastChanged.Date;
        /// <summary>
        /// Nullable, so a dimension missing from the payload stays null rather than becoming 0.
        /// </summary>
        public double? Width { get; set; }
        public double? Height { get; set; }
        public double? Depth { get; set; }
        public double? Weight { get; set; }
        public double? HeatDissipation { get; set; }
        public string ImageUrl { get; set; }
        public string ImageSourceString { get; set; }
        public string ManufacturerName { get; set; }
        public string ManufacturerCode { get; set; }
        /// <summary>
        /// Not nullable, unlike GroupId and SerieId, so a missing manufacturer id reads as 0.
        /// </summary>
        public int ManufacturerId { get; set; }
        public int? GroupId { get; set; }
        public string GroupName { get; set; }
        public int? SerieId { get; set; }
        public string SerieName { get; set; }

        /// <summary>
        /// Not part of the article payload; the connector reads the values with a request of their own.
        /// </summary>
        [JsonIgnore]
        public ICustomFieldValueDto[] CustomFieldValueDtos { get; set; }
    }
}
