/*
 * Holds a product validator, taken at construction and passed through ArgumentGuard.CastAs. The
 * import state lives in static members: a sequence dictionary, the Importing and structure-lock
 * flags, and the hardware product set. This state is shared by every instance.
 */
namespace Fentavex.TypicalManager.Services
{
    using System;
    using System.Collections.Generic;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

    internal sealed partial class ProjectProductImporter : IProjectProductService2
    {
        private readonly IProjectProductValidator projectProductValidator;

        private static Dictionary<Guid, int> ImportSequenceDictionary { get; set; }
        /// <summary>
        /// Only this class can change Importing, but any code in the assembly can set
        /// IsStructureIdUpdateLocked.
        /// </summary>
        internal static bool Importing { get; private set; }
        internal static bool IsStructureIdUpdateLocked { get; set; }

        private static HashSet<ProjectProduct> importHardwareProducts;

        public ProjectProductImporter(IProjectProductValidator projectProductValidator)
        {
            this.projectProductValidator = ArgumentGuard.CastAs<IProjectProductValidator>(projectProductValidator, ResourceStrings.GetMessage(63184));
        }
    }
}
