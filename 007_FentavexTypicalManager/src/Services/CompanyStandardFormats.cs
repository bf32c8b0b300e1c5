using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The tag code, tag structure and location formats of the active company standard.
    /// </summary>
    internal sealed class CompanyStandardFormats : ITagCodeFormatService, ITagStructureFormatService,
        ILocationFormatService<LocationFormatElectrical>, ILocationFormatService<LocationFormatLogical>, ILocationFormatService<LocationFormatScada>
    {
        private static CompanyStandard CompanyStandard => ApplicationContext.Current.CompanyStandard;

        /// <summary>
        /// All of them as the standard's own collection, so that a grid on it adds new formats to the standard.
        /// </summary>
        public IEnumerable<TagCodeFormat> GetActiveTagCodeFormats(bool enabledOnly)
            => !enabledOnly && CompanyStandard != null ? CompanyStandard.TagCodeFormats : (CompanyStandard?.TagCodeFormats ?? Enumerable.Empty<TagCodeFormat>()).Where(f => f.Enabled).ToList();

        public IEnumerable<TagStructureFormat> GetAllTagStructureFormats()
            => (CompanyStandard?.TagStructureFormats ?? Enumerable.Empty<TagStructureFormat>()).ToList();

        public bool IsTagStructureFormatDefaultForProject(TagStructureFormat tagStructureFormat, Project project) => tagStructureFormat.Default;

        public void AddTagStructureFormat(TagStructureFormat tagStructureFormat) => CompanyStandard.TagStructureFormats.Add(tagStructureFormat);

        IEnumerable<LocationFormatElectrical> ILocationFormatService<LocationFormatElectrical>.GetAll(bool enabledOnly) => GetLocationFormats<LocationFormatElectrical>(enabledOnly);

        IEnumerable<LocationFormatLogical> ILocationFormatService<LocationFormatLogical>.GetAll(bool enabledOnly) => GetLocationFormats<LocationFormatLogical>(enabledOnly);

        IEnumerable<LocationFormatScada> ILocationFormatService<LocationFormatScada>.GetAll(bool enabledOnly) => GetLocationFormats<LocationFormatScada>(enabledOnly);

        public void Add(LocationFormatElectrical locationFormat) => CompanyStandard.LocationFormats.Add(locationFormat);

        public void Add(LocationFormatLogical locationFormat) => CompanyStandard.LocationFormats.Add(locationFormat);

        public void Add(LocationFormatScada locationFormat) => CompanyStandard.LocationFormats.Add(locationFormat);

        /// <summary>
        /// A collection of the standard's session, so that a grid on it makes new formats there.
        /// </summary>
        private static IEnumerable<T> GetLocationFormats<T>(bool enabledOnly) where T : LocationFormatBase
        {
            var formats = (CompanyStandard?.LocationFormats ?? Enumerable.Empty<LocationFormatBase>()).OfType<T>().Where(f => f.Enabled || !enabledOnly).ToList();
            return CompanyStandard == null ? (IEnumerable<T>)formats : new XPCollection<T>(CompanyStandard.Session, formats);
        }
    }
}
