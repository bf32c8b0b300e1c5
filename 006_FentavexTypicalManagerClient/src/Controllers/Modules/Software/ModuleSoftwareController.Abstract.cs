using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers.Modules.Software
{
    internal abstract partial class ModuleSoftwareController
    {
        private IModuleProvider<IModuleSoftware> ModuleSoftwareService { get; }

        private IModuleContextMenuExtender ModuleContextMenuExtender { get; }

        private ICreateModulesFormController CreateModulesFormController { get; }

        private IButtonPanelBuilder ButtonPanelBuilder { get; }

        /// <summary>
        /// The template types offered when modules are created.
        /// </summary>
        protected abstract IEnumerable<ITemplateTypeBase> TemplateTypes { get; }

        protected abstract ModulePermission ModulePermission { get; }

        protected abstract void SetLinkedItems(TMObjectType tmType, SetLinkEventArgs e);
    }
}
