namespace Fentavex.TypicalManager.Client.Controllers
{
    using Interfaces;

    /// <summary>The value set service and the form that the controller shows.</summary>
    public partial class CreateModulesFormController
    {
        private IValueSetService ValueSetService { get; }

        private ICreateModulesForm CreateModulesForm { get; set; }
    }
}
