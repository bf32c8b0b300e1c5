using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The tag code formats of the active company standard.
    /// </summary>
    public interface ITagCodeFormatService
    {
        /// <summary>
        /// With enabledOnly only the formats that are enabled.
        /// </summary>
        IEnumerable<TagCodeFormat> GetActiveTagCodeFormats(bool enabledOnly);
    }

    /// <summary>
    /// The tag structure formats of the active company standard.
    /// </summary>
    public interface ITagStructureFormatService
    {
        IEnumerable<TagStructureFormat> GetAllTagStructureFormats();

        /// <summary>
        /// True for the default format, which a project keeps selected.
        /// </summary>
        bool IsTagStructureFormatDefaultForProject(TagStructureFormat tagStructureFormat, Project project);

        /// <summary>
        /// Adds a new format to the active company standard.
        /// </summary>
        void AddTagStructureFormat(TagStructureFormat tagStructureFormat);
    }

    /// <summary>
    /// The location formats of one kind of the active company standard.
    /// </summary>
    public interface ILocationFormatService<T> where T : LocationFormatBase
    {
        /// <summary>
        /// With enabledOnly only the formats that are enabled.
        /// </summary>
        IEnumerable<T> GetAll(bool enabledOnly);

        /// <summary>
        /// Adds a new format to the active company standard.
        /// </summary>
        void Add(T locationFormat);
    }
}
