/*
 * Specializes the generic module properties controller for SCADA components, typed on
 * IModuleScada. Construction forwards both dependencies to the base. The subclass supplies the
 * SCADA caption and asks the builder for the SCADA grid fields.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using UiStrings = Fentavex.TypicalManager.Client.Properties.Resources;
    using System.Collections.Generic;

    using TypicalManager.Common.UI;

    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Interface.BusinessLayer;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Client.Controllers.ModulesIO;

    /// <summary>
    /// Контроллер, отвечающий за работу свойств компонента SCADA
    /// </summary>
    internal class ModuleScadaPropertiesController : ModulePropertiesController<IModuleScada>, IModuleScadaPropertiesController
    {
        /// <summary>
        /// This class has no state of its own, because the base constructor keeps the link I/O
        /// controller and display-fields builder.
        /// </summary>
        public ModuleScadaPropertiesController(
            ILinkIoController linkIoController,
            IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder)
            : base(linkIoController, displayFieldsBuilder)
        {
        }

        protected override string Caption => UiStrings.Caption_Scada;

        protected override List<GridField> GetDisplayFields(TypicalManager.Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            // The inherited ReadOnly flag is the builder's only input, and contextSession is
            // ignored.
            return this.DisplayFieldsBuilder.GetDisplayFieldsScada(this.ReadOnly);
        }
    }
}
