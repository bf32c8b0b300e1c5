/*
 * Specializes the generic module properties controller for electrical components, typed on
 * IModuleElectrical. It mirrors the document, logical and SCADA controllers. It differs only in
 * its caption resource and in calling the builder's electrical field method.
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
    /// Контроллер, отвечающий за работу свойств электротехнического компонента
    /// </summary>
    internal class ModuleElectricalPropertiesController : ModulePropertiesController<IModuleElectrical>, IModuleElectricalPropertiesController
    {
        public ModuleElectricalPropertiesController(
            ILinkIoController linkIoController,
            IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder)
            : base(linkIoController, displayFieldsBuilder)
        {
        }

        /// <summary>
        /// The caption text is read from the UI resource strings rather than written inline.
        /// </summary>
        protected override string Caption => UiStrings.Caption_Electrical;

        /// <summary>
        /// Passes the inherited ReadOnly flag to the builder and does not consult contextSession.
        /// </summary>
        protected override List<GridField> GetDisplayFields(TypicalManager.Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            return this.DisplayFieldsBuilder.GetDisplayFieldsElectrical(this.ReadOnly);
        }
    }
}
