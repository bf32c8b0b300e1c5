using DevExpress.XtraBars.Ribbon;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Fluent builder for RibbonPage instances. Default sets up the default configuration, and each
    /// With* call returns the same builder instance for chaining.
    /// </summary>
    public interface IRibbonPageBuilder
    {
        /// <summary>
        /// Setup default configuration
        /// </summary>
        IRibbonPageBuilder Default();

        /// <summary>
        /// Build the instance that is configured
        /// </summary>
        RibbonPage Build();

        /// <summary>
        /// Set the caption
        /// </summary>
        /// <param name="caption">the caption to be set</param>
        /// <returns>the current instance</returns>
        IRibbonPageBuilder WithCaption( string caption );

        /// <summary>
        /// Set the page group
        /// </summary>
        /// <param name="pageGroup">the page group</param>
        /// <returns>the current instance</returns>
        IRibbonPageBuilder WithGroup( RibbonPageGroup pageGroup );
    }
}
