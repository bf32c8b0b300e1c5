using System.Drawing;
using DevExpress.XtraBars;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Fluent builder for BarSubItem drop-downs; each With* call returns the builder and Build
    /// returns the item. WithItems takes a params array, so it accepts any number of items,
    /// including none.
    /// </summary>
    public interface IRibbonButtonDropDownBuilder
    {
        /// <summary>
        /// Setup the builder to create default instance
        /// </summary>
        IRibbonButtonDropDownBuilder Default();

        /// <summary>
        /// Build the bar sub item
        /// </summary>
        BarSubItem Build();

        /// <summary>
        /// Set the caption
        /// </summary>
        /// <param name="caption">the caption</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonDropDownBuilder WithCaption( string caption );

        /// <summary>
        /// Set the images
        /// </summary>
        /// <param name="image">the image</param>
        /// <param name="largeImage">the large image</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonDropDownBuilder WithImages( Image image, Image largeImage );

        /// <summary>
        /// Set the items
        /// </summary>
        /// <param name="items">the items</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonDropDownBuilder WithItems( params BarItem[] items );
    }
}
