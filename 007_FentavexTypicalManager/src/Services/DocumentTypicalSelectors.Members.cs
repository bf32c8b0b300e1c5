using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public static partial class DocumentTypicalSelectors
    {
        /// <summary>The selected typical document that an instance of a document typical stands for.</summary>
        public static ISelectionTypicalDocument GetSelectionTypicalDocument(IInstanceDocumentTypical instance) => (instance as InstanceSelectionTypicalDocumentDE)?.SelectionTypicalDocument;
    }
}
