/*
 * Holds the document and team item services of the engineering product data source.
 */
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.TreeView.DataSource
{
    internal partial class EngineeringProductDataSource
    {
        private IDocumentService fDocumentService;
        private ITeamItemService fTeamItemService;
    }
}
