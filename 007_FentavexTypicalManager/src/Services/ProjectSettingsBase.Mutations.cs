using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services {
    public sealed partial class ProjectSettingsBase {
        /// <summary>
        /// A new attribute may always be made; an edit needs an editable attribute, a copy a root one.
        /// </summary>
        public bool CanApplyMutation(IAttributeBase attribute, AttributeMutation mutation) {
            switch (mutation) {
                case AttributeMutation.Edit: return attribute.IsEditable && !attribute.ReadOnly;
                case AttributeMutation.Copy: return attribute.IsRoot;
                default: return true;
            }
        }
    }
}
