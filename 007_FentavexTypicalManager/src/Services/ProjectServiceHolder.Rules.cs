using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProjectServiceHolder
    {
        /// <summary>
        /// A name must be given, as a project's.
        /// </summary>
        public ValidationResultDto ValidateName(string name)
            => ValidationResultDto.Create(string.IsNullOrWhiteSpace(name) ? MessageCatalog.Lookup(App.ResourceKeys.Input_RequiredField) : null);

        /// <summary>
        /// A description is free text, as a project's.
        /// </summary>
        public ValidationResultDto ValidateDescription(string description) => null;
    }
}
