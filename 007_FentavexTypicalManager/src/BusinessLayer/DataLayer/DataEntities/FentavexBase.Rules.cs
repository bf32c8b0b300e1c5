using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    public abstract partial class FentavexBase
    {
        /// <summary>The validation of one property; null when there is nothing to report.</summary>
        public virtual ValidationResultDto GetValidation(string propertyName) => null;

        /// <summary>Whether a change of this object changes the project configuration.</summary>
        public virtual bool RegisterConfigurationChange(IConfigurationChangeRegisterService service) => service.WhenChanged(this);
    }
}
