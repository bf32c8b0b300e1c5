/*
 * Resolves five format services lazily from the service locator. Each getter returns its cached
 * field, or on first read asks the locator and stores the answer. A null answer is stored too, so
 * the locator is asked again on the next read. The two alias properties reuse the same getters, so
 * both names always yield one shared instance.
 */
namespace Fentavex.TypicalManager.Client.Business
{
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The tag code, tag structure and location formats of the project settings.
    /// </summary>
    public partial class BusinessLayerServices
    {
        private ITagCodeFormatService fTagCodeFormat;
        private ITagStructureFormatService fTagStructureFormat;
        /// <summary>
        /// One field per location format type, because the generic service is resolved separately
        /// for each type argument.
        /// </summary>
        private ILocationFormatService<LocationFormatElectrical> fLocationFormatElectrical;
        private ILocationFormatService<LocationFormatLogical> fLocationFormatLogical;
        private ILocationFormatService<LocationFormatScada> fLocationFormatScada;

        public ITagCodeFormatService TagCodeFormat
        {
            get { return this.fTagCodeFormat ?? (this.fTagCodeFormat = ServiceLocator.Get<ITagCodeFormatService>()); }
        }

        public ITagStructureFormatService TagStructureFormat
        {
            get { return this.fTagStructureFormat ?? (this.fTagStructureFormat = ServiceLocator.Get<ITagStructureFormatService>()); }
        }

        /// <summary>
        /// Alias of TagStructureFormat that shares its cached instance.
        /// </summary>
        public ITagStructureFormatService TagStructureFormatService => TagStructureFormat;

        /// <summary>
        /// Alias of TagCodeFormat that shares its cached instance.
        /// </summary>
        public ITagCodeFormatService TagCodeFormatService => TagCodeFormat;

        public ILocationFormatService<LocationFormatElectrical> LocationFormatElectrical
        {
            get { return this.fLocationFormatElectrical ?? (this.fLocationFormatElectrical = ServiceLocator.Get<ILocationFormatService<LocationFormatElectrical>>()); }
        }

        public ILocationFormatService<LocationFormatLogical> LocationFormatLogical
        {
            get { return this.fLocationFormatLogical ?? (this.fLocationFormatLogical = ServiceLocator.Get<ILocationFormatService<LocationFormatLogical>>()); }
        }

        public ILocationFormatService<LocationFormatScada> LocationFormatScada
        {
            get { return this.fLocationFormatScada ?? (this.fLocationFormatScada = ServiceLocator.Get<ILocationFormatService<LocationFormatScada>>()); }
        }
    }
}
