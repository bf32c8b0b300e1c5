using System;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.TreeView
{
    public partial class TreeViewFactoryV2
    {
        /// <summary>
        /// The software location service, created on the first software location tree.
        /// </summary>
        private Lazy<ILocationLevelProvider> SoftwareLocationService { get; }
    }
}
