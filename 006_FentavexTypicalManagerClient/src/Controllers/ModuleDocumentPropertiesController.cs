/*
 * Specializes the generic module properties controller for document modules, typed on
 * IModuleDocument. The base class receives both dependencies. This class only supplies a caption
 * and the grid field list, which it takes from the builder's document-specific method.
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
    /// Контроллер, отвечающий за работу свойств документа
    /// </summary>
    internal class ModuleDocumentPropertiesController : ModulePropertiesController<IModuleDocument>, IModuleDocumentPropertiesController
    {
        /// <summary>
        /// Both dependencies pass straight to the base constructor, and nothing is stored in this
        /// class.
        /// </summary>
        public ModuleDocumentPropertiesController(
            ILinkIoController linkIoController,
            IModulePropertiesDisplayFieldsBuilder displayFieldsBuilder)
            : base(linkIoController, displayFieldsBuilder)
        {
        }

        protected override string Caption => UiStrings.Caption_Document;

        /// <summary>
        /// The session argument is unused, so the result depends only on the inherited ReadOnly
        /// flag.
        /// </summary>
        protected override List<GridField> GetDisplayFields(TypicalManager.Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            return this.DisplayFieldsBuilder.GetDisplayFieldsDocument(this.ReadOnly);
        }
    }
}
