using System.IO;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    /// <summary>
    /// The main program counts as installed when its business layer assembly stands in the API's folder.
    /// </summary>
    public class GeneralApplicationService : IGeneralApplicationService
    {
        public IValidationResult ValidateApplicationDependency()
        {
            var path = Path.Combine(Path.GetDirectoryName(typeof(GeneralApplicationService).Assembly.Location), "Fentavex.TypicalManager.dll");
            return File.Exists(path) ? null : new ValidationResultDto("{0} not found", path);
        }
    }
}
