using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Fluent builder for RibbonPageGroup instances. Default sets up a default instance, and Build
    /// returns the group. WithItem adds one bar item to the group's item links per call, so call it
    /// once for each item. TwoRows and ThreeRows both set the row layout; chaining both leaves the
    /// outcome to the implementation.
    /// </summary>
    public interface IRibbonPageGroupBuilder
    {
        /// <summary>
        /// Setup the builder to create default instance
        /// </summary>
        IRibbonPageGroupBuilder Default();

        /// <summary>
        /// Build the ribbon page group
        /// </summary>
        RibbonPageGroup Build();

        /// <summary>
        /// Set the caption
        /// </summary>
        /// <param name="caption">the caption</param>
        /// <returns>Builder for chaining</returns>
        IRibbonPageGroupBuilder WithCaption( string caption );

        /// <summary>
        /// Add item to the item links
        /// </summary>
        /// <param name="item">the bar item</param>
        /// <returns>the builder for chaining</returns>
        IRibbonPageGroupBuilder WithItem( BarItem item );

        /// <summary>
        /// Sets the supper tool tip
        /// </summary>
        /// <param name="toolTip">the tool tip</param>
        /// <returns>the builder for chaining</returns>
        IRibbonPageGroupBuilder WithToolTip( SuperToolTip toolTip );

        /// <summary>
        /// Align the ribbon page group
        /// </summary>
        /// <returns>the builder for chaining</returns>
        IRibbonPageGroupBuilder AlignmentFar();

        /// <summary>
        /// Sets the ribbon page group to two rows
        /// </summary>
        /// <returns>the builder for chaining</returns>        
        IRibbonPageGroupBuilder TwoRows();
        /// <summary>
        /// Sets the ribbon page group to three rows
        /// </summary>
        /// <returns>the builder for chaining</returns>        
        IRibbonPageGroupBuilder ThreeRows();
    }
}
