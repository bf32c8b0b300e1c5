namespace TypicalManager.ImportExport
{
    using Ninject.Modules;

    /// <summary>
    /// Ninject module IoC binding for the import export module
    /// </summary>
    public class ImportExportModule : NinjectModule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportExportModule"/> class.
        /// </summary>
        public ImportExportModule()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ninject method to load the bindings in the module
        /// </summary>
        public override void Load()
        {
        }

        #endregion // Methods
    }
}
