using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    public abstract partial class FentavexBase
    {
        /// <summary>The validation of one property; null when there is nothing to report.</summary>
        public virtual ValidationResultDto GetValidation(string propertyName) => null;

        /// <summary>Puts the validation of one property into a grid's or tree's error info; left as it is when valid.</summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            var result = GetValidation(propertyName);
            if (result == null) return;
            info.ErrorText = result.Message;
            info.ErrorType = result.IsCritical ? ErrorType.Critical : ErrorType.Warning;
        }

        /// <summary>Whether a change of this object changes the project configuration.</summary>
        public virtual bool RegisterConfigurationChange(IConfigurationChangeRegisterService service) => service.WhenChanged(this);
    }
}
