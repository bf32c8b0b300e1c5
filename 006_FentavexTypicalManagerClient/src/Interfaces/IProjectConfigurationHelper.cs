using System.Collections.Generic;
using DevExpress.Utils;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Interfaces
{
  /// <summary>
  /// Helper for configuration columns. It maps column names to attributes, builds grid fields,
  /// including fields for export, and formats display strings, optionally with an empty-value
  /// placeholder. It also supplies tooltips and validation image keys. The validation key methods
  /// return an empty string when no configuration error is found, so callers test for empty rather
  /// than null. GetMaxNumberOfConfigurationsElements returns 0 by default, so an empty structure
  /// list gives 0.
  /// </summary>
  public interface IProjectConfigurationHelper
  {
    /// <summary>
    /// Get the Attribute by configuration column
    /// </summary>
    /// <param name="productStructureBase">the product structure</param>
    /// <param name="columnName">the column name</param>
    IAttributeBase GetAttributeByConfigurationColumn( IProductStructureBase productStructureBase, string columnName );
   
    /// <summary>
    /// Overload without numberOfDefaultShown; any limit is left to the implementation. In the
    /// overload below, if the structures have at most 5 configuration elements and
    /// numberOfDefaultShown is 3, the fields are capped at 3.
    /// </summary>
    IEnumerable<GridField> GetConfigurationGridFields( IEnumerable<IProductStructureBase> productStructureBases );
    /// <summary>
    /// Gets the configuration grid fields based upon the maximum number of configuration elements, limited by parameter numberOfDefaultShown
    /// </summary>
    /// <param name="productStructureBases">the product structure bases</param>
    /// <param name="numberOfDefaultShown">the upper limit for maximum number of fields</param>
    /// <returns>the collection of configuration grid field</returns>
    IEnumerable<GridField> GetConfigurationGridFields( IEnumerable<IProductStructureBase> productStructureBases, int numberOfDefaultShown );

    /// <summary>
    /// Gets the configuration grid fields for export usage
    /// </summary>
    /// <param name="configurationColumns">the configuration columns</param>
    /// <returns>the grid fields</returns>
    IEnumerable<GridField> GetConfigurationGridFieldsForExport( IEnumerable<TreeListColumn> configurationColumns );

    /// <summary>
    /// Get the output format for grid field data
    /// </summary>          
    /// <param name="productStructureBase">the product structure</param>
    /// <param name="columnName">the column name</param>
    /// <param name="value">the value displayed</param>
    /// <returns>the display string</returns>
    string GetCustomDisplayStringForConfigurationColumn( IProductStructureBase productStructureBase, string columnName, object value );

    /// <summary>
    /// Get the output format for grid field data
    /// </summary>          
    /// <param name="productStructureBase">the product structure</param>
    /// <param name="columnName">the column name</param>
    /// <param name="value">the value displayed</param>    
    /// <param name="useEmptyValuePlaceHolder">indicates if empty should be displayed with placeholder</param>
    /// <returns>the display string</returns>
    string GetCustomDisplayStringForConfigurationColumn( IProductStructureBase productStructureBase, string columnName, object value, bool useEmptyValuePlaceHolder );
    
    /// <summary>
    /// Gets the validation image key for the product configuration value of a node
    /// </summary>
    /// <param name="node">the node</param>
    /// <param name="product">the product</param>
    /// <returns>the key or empty string if no error in configuration found</returns>
    string GetProductConfigurationValidationImageKey( IFentavexTreeListNode node, IProductStructureBase product );

    /// <summary>
    /// Gets the validation image key for the panel button
    /// </summary>
    /// <param name="node">the node</param>
    /// <param name="panel">the panel</param>
    /// <returns>the key or empty string if no error in configuration found</returns>
    string GetPanelValidationImageKey( IFentavexTreeListNode node, IPanel panel);

    /// <summary>
    /// Gets the validation image key for the hardware configuration of a specified row
    /// </summary>
    /// <param name="gridView">the grid view to examine</param>
    /// <param name="rowHandle">the row to examine</param>
    /// <returns>the key or empty string if no error in configuration found</returns>
    string GetHardwareConfigurationValidationImageKey( IFentavexGridView gridView, int rowHandle );

    /// <summary>
    /// Tooltip controller get active object info
    /// </summary>
    /// <param name="sender">the sender</param>
    /// <param name="e">the event arguments</param>
    void ToolTipControllerGetActiveObjectInfo( object sender, ToolTipControllerGetActiveObjectInfoEventArgs e );

    /// <summary>
    /// Gets maximum number of configurations elements created
    /// </summary>
    /// <param name="productStructureBases">the product structures</param>
    /// <returns>maximum (0 by default)</returns>
    int GetMaxNumberOfConfigurationsElements( IEnumerable<IProductStructureBase> productStructureBases );

    /// <summary>
    /// Gets the attribute configuration grid filed cell value post fix
    /// </summary>
    /// <param name="attribute">the attribute</param>
    /// <returns>the post fix</returns>
    string AttributeCellValuePostFix( IAttributeBase attribute );
  }
}
