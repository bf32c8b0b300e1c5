using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Fluent builder for ribbon BarButtonItem instances. Default sets up a default instance, each
    /// With* or style method returns the builder for chaining, and Build returns the configured
    /// item. WithTag's permission default is an optional-parameter constant, which C# copies into
    /// each calling assembly at compile time. Changing it only reaches callers once they are
    /// rebuilt. WithItems takes params, so it may be called with no items.
    /// </summary>
    public interface IRibbonButtonBuilder
    {
        /// <summary>
        /// Setup the builder to create default instance
        /// </summary>
        IRibbonButtonBuilder Default();

        /// <summary>
        /// Build the bar button item
        /// </summary>
        BarButtonItem Build();

        /// <summary>
        /// Set the caption
        /// </summary>
        /// <param name="caption">the caption</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder WithCaption( string caption );

        /// <summary>
        /// Set the super tool tip
        /// </summary>
        /// <param name="toolTip">the tool tip</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder WithToolTip( SuperToolTip toolTip );

        /// <summary>
        /// Set the images
        /// </summary>
        /// <param name="image">the image</param>
        /// <param name="largeImage">the large image</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder WithImages( Image image, Image largeImage );

        /// <summary>
        /// Set the event handler to handle the item click event
        /// </summary>
        /// <param name="eventHandler">the event handler</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder WithClickEvent( ItemClickEventHandler eventHandler );

        /// <summary>
        /// Set the tag
        /// </summary>
        /// <param name="group">the group</param>
        /// <param name="item">the item</param>
        /// <param name="permission">the permission</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder WithTag( MenuGroupItemType group, MenuItemType item, UserPermission permission = (UserPermission)9999 );

        /// <summary>
        /// Set configuration for small button with text
        /// </summary>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder SmallWithText();

        /// <summary>
        /// Specifies which items provide link quick access items for.
        /// </summary>
        /// <param name="ribbon">the ribbon</param>
        /// <param name="items">the bar items</param>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder  WithItems( RibbonControl ribbon, params BarItem[] items );

        /// <summary>
        /// Sets the configuration for placehodler
        /// </summary>
        /// <returns>the builder for chaining</returns>
        IRibbonButtonBuilder Placeholder();
    }
}
