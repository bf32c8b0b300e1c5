/*
 * Specializes the generic module properties controller for logical control elements, typed on
 * IModuleLogical. The base class holds the injected link I/O controller and display-fields
 * builder. This subclass fills in only the caption and the choice of the builder's logical field
 * set.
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
    /// Контроллер, отвечающий за работу свойств логического элемента управления
    /// </summary>
    internal class ModuleLogicalPropertiesController : ModulePropertiesController<IModuleLogical>, IModuleLogicalPropertiesController
    {
        public ModuleLogicalPropertiesController(
            ILinkIoController linkIoController,
            IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder)
            : base(linkIoController, displayFieldsBuilder)
        {
        }

        /// <summary>
        /// Uses the logical-element caption from the UI resource strings.
        /// </summary>
        protected override string Caption => UiStrings.Caption_Logical;

        /// <summary>
        /// The session parameter is unused here, and only ReadOnly reaches the builder.
        /// </summary>
        protected override List<GridField> GetDisplayFields(TypicalManager.Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            return this.DisplayFieldsBuilder.GetDisplayFieldsLogical(this.ReadOnly);
        }
    }
}
