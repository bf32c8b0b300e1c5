/*
 * Binds the typical-properties base to SCADA typicals and SCADA template types. It adds only the
 * grid caption, and all column building and grid handling come from the base controllers.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Client.Interfaces;
    using ResourceCommon = Fentavex.TypicalManager.Client.Properties.Resources;

    internal class TypicalScadaPropertiesController : TypicalPropertiesController<ISelectionTypicalScada, ITemplateTypeScada>
        , ITypicalScadaPropertiesController
    {
        public TypicalScadaPropertiesController(
            ITypicalScadaDisplayFieldsBuilder displayFieldsBuilder, ITemplateTypeScadaService templateScadaService) : base(displayFieldsBuilder, templateScadaService)
        {
        }

        #region Base Overrides

        /// <summary>
        /// The caption is read from resources on each access.
        /// </summary>
        protected override string Caption => ResourceCommon.Caption_ScadaTypicals;

        #endregion
    }
}
