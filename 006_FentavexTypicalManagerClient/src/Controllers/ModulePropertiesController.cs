/*
 * Base for module property grids that adds IO link handling on top of the shared properties setup.
 * When events are wired, clicks on button editors go to the link IO controller. Unbound columns
 * are filled from the row's linked IO, showing its name, function and symbolic name.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal abstract class ModulePropertiesController<T> : PropertiesController<T>, IModulePropertiesController<T>
        where T : IModuleBase
    {
        protected ModulePropertiesController(ILinkIoController linkIoController, IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder)
        {
            Guard.ArgumentNotNull(linkIoController, nameof(ILinkIoController));
            Guard.ArgumentNotNull(displayFieldsBuilder, nameof(IModulePropertiesDisplayFieldsBuilder));

            LinkIoController = linkIoController;
            DisplayFieldsBuilder = displayFieldsBuilder;
        }

        private ILinkIoController LinkIoController { get; }

        protected IModulePropertiesDisplayFieldsBuilder DisplayFieldsBuilder { get; }

        /// <summary>
        /// The base wiring runs first, and the IO link handlers are added after it.
        /// </summary>
        protected override void SetEvents(IBaseGridUC userControl, IContextSession contextSession)
        {
            base.SetEvents(userControl, contextSession);

            SetIoLinkEvents(userControl);
        }

        private void SetIoLinkEvents(IBaseGridUC uc)
        {
            // The button click handler lives in the link IO controller, which commits and redraws
            // the focused row itself.
            uc.GridController.DoButtonEditOnClickEvent += LinkIoController.DoIoLinkButtonEditOnClickEvent;
            uc.GridController.DoCustomUnboundColumnData += DoSetCustomData;
        }

        /// <summary>
        /// Set requests and rows without an IO link are ignored. When no IO is linked each column
        /// gets null and shows empty, and an IO without a symbolic entry also gives null for that
        /// column. Field names other than the three below are left untouched.
        /// </summary>
        internal void DoSetCustomData(object sender, CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData || e.Row is not ILinkedIO item) return;

            switch (e.Column.FieldName)
            {
                case "IoLinkColumn":
                    e.Value = item.ModuleIo?.Name;
                    break;

                case "IoFunctionColumn":
                    e.Value = item.ModuleIo?.Function;
                    break;

                case "IoSymbolicColumn":
                    e.Value = item.ModuleIo?.IoSymbolic?.Name;
                    break;
            }
        }
    }
}
