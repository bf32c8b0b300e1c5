/*
 * Declares an editable logical system options control that receives a plugin module setting.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ISystemOptionsLogicalUC : IEditableBaseUC
    {
        void SetPluginModuleSetting( PluginModuleSetting pluginModuleSetting );
    }
}
