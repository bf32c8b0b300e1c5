using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// The contract for a report definitions user control
    ///</summary>
    public interface IReportDefinitionsUC : IContextMenuUC, IGridViewUC, ICopyPasteUC, IBaseGridUC
    {
        /// <summary>
        /// Raised when a report should be printed
        /// </summary>
        event ReportDefinitionsUC.PrintReport OnPrintReport;
        
        /// <summary>
        /// Raised when a report should be imported
        /// </summary>
        event ReportDefinitionsUC.ImportReport OnImportReport;
        
        /// <summary>
        /// Raised when a report should be exported
        /// </summary>
        event Select<Report> OnExport;
        
        /// <summary>
        /// Raised when a report should be edited
        /// </summary>
        event Select<Report> OnEdit;
    }
}
