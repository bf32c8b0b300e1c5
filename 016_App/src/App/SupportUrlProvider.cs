using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Utils.Enums;

namespace App
{
    /// <summary>
    /// Holds support links keyed by SolutionArticle; the map starts empty and is filled by callers
    /// through SupportUrls.
    /// </summary>
    public sealed class SupportUrlProvider : ISupportInfo
    {
        private readonly System.Lazy<IPathProvider> pathProvider;
        private readonly System.Lazy<ILogWriter> logWriter;
        private readonly System.Lazy<IStreamOpener> streamOpener;
        private readonly System.Lazy<IStreamProcessor> streamProcessor;
        private readonly Dictionary<SolutionArticle, string> supportUrls;

        /// <summary>
        /// Dependencies arrive as Lazy wrappers, so none of them is created while this provider is
        /// built.
        /// </summary>
        public SupportUrlProvider(
            System.Lazy<IPathProvider> pathProvider,
            System.Lazy<ILogWriter> logWriter,
            System.Lazy<IStreamOpener> streamOpener,
            System.Lazy<IStreamProcessor> streamProcessor)
        {
            // Each wrapper is passed to ba.byb with a resource string before it is stored.
            ba.byb<System.Lazy<IPathProvider>>(pathProvider, ResourceDecoder.btu(80354));
            ba.byb<System.Lazy<ILogWriter>>(logWriter, ResourceDecoder.btu(80379));
            ba.byb<System.Lazy<IStreamOpener>>(streamOpener, ResourceDecoder.btu(80408));
            ba.byb<System.Lazy<IStreamProcessor>>(streamProcessor, ResourceDecoder.btu(80441));
            this.pathProvider = pathProvider;
            this.logWriter = logWriter;
            this.streamOpener = streamOpener;
            this.streamProcessor = streamProcessor;
            supportUrls = new Dictionary<SolutionArticle, string>();
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made by any caller are seen
        /// by all others.
        /// </summary>
        public Dictionary<SolutionArticle, string> SupportUrls
        {
            get
            {
                return supportUrls;
            }
        }
    }
}
