/*
 * Supplies property grid columns that depend on template types: the injected builder receives the
 * current ReadOnly flag and all template types the injected service returns for the session.
 * Because the base calls GetDisplayFields both when building the grid and in UpdateGridFields, a
 * later ReadOnly change or new template types show up on the next update. The constructor rejects
 * null dependencies, so both are available before any grid is built.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using Interface.BusinessLayer.BusinessObject;
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI;
    using ExceptionHandling = Fentavex.TypicalManager.Common.UI.Argument;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

    internal abstract partial class TypicalPropertiesController<TTypical, TTemplateType> : PropertiesController<TTypical>, ITypicalPropertiesController<TTypical>
        where TTypical : ISelectionTypicalBase
        where TTemplateType : ITemplateTypeBase
    {
        #region Constructors

        protected TypicalPropertiesController(
            ITypicalDisplayFieldsBuilder<TTemplateType> displayFieldsBuilder, ITemplateTypeService<TTemplateType> templateTypeService)
        {
            // Both checks run before either field is assigned, so a failed check leaves no partly
            // built controller in use.
            ExceptionHandling.ThrowIfNull(displayFieldsBuilder, nameof(ITypicalDisplayFieldsBuilder<TTemplateType>));
            ExceptionHandling.ThrowIfNull(templateTypeService, nameof(ITemplateTypeService<TTemplateType>));

            fTemplateTypeService = templateTypeService;
            DisplayFieldsBuilder = displayFieldsBuilder;
        }

        #endregion

        protected ITypicalDisplayFieldsBuilder<TTemplateType> DisplayFieldsBuilder { get; }

        #region DisplayFields and TemplateType Protected Methods

        protected override List<GridField> GetDisplayFields(IContextSession contextSession)
        {
            // Template types are fetched again on every call, so an update reflects any types
            // added since the grid was built.
            return DisplayFieldsBuilder.GetDisplayFields(ReadOnly, GetTemplateTypes(contextSession));
        }

        protected IEnumerable<TTemplateType> GetTemplateTypes(IContextSession contextSession)
        {
            return fTemplateTypeService.GetAllTemplateTypes(contextSession);
        }

        #endregion
    }
}
