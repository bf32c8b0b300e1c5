/*
 * Holds the software location tree's three visitors, for locations, template software and
 * selection typicals. It also holds the manufacturer whose locations the tree lists and a location
 * level provider.
 */
namespace Fentavex.TypicalManager.Client.TreeView
{
    using Fentavex.TypicalManager.Services;
    using Visitors;

    internal partial class TreeViewSoftwareLocation
    {
        private readonly VisitorSoftwareLocationSoftwareLocation fSoftwareLocationVisitor;
        private readonly VisitorSoftwareLocationTemplateSoftware fTemplateSoftwareVisitor;
        private readonly VisitorSoftwareLocationSelectionTypicalSoftware fSelectionTypicalVisitor;

        /// <summary>The manufacturer (location level) whose locations the tree lists.</summary>
        private string Manufacturer { get; }

        /// <summary>
        /// This property is get-only, so it can be set only while the tree is being constructed.
        /// </summary>
        private ILocationLevelProvider SoftwareLocationService { get; }
    }
}
