/*
 * Holds the manufacturer group given to the constructor in a read-only field, set once and not
 * reassigned afterwards.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;


namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    internal partial class ManufacturerGroupHolder
    {
        private readonly IManufacturerGroup mManufacturerGroup;

        /// <summary />
        /// <param name="group"></param>
        public ManufacturerGroupHolder(IManufacturerGroup group)
        {
            mManufacturerGroup = group;
        }

    }
}
