/*
 * Holds the manufacturer given to the constructor in a read-only field, set once and not
 * reassigned afterwards.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;


namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    internal partial class ManufacturerHolder
    {
        private readonly IManufacturer mManufacturer;

        /// <summary />
        /// <param name="e"></param>
        public ManufacturerHolder(IManufacturer e)
        {
            mManufacturer = e;
        }

    }
}
