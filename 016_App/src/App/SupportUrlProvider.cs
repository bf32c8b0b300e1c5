/*
 * Keeps a map from SolutionArticle to a URL, loads it from a text file in the configuration
 * folder, and opens an article through the shell. Its four services arrive as Lazy wrappers, and
 * this class reads a Value only inside LoadSupportUrls and OpenArticle. The constructor leaves the
 * map empty, so OpenArticle finds nothing until LoadSupportUrls has run.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Utils.Enums;

namespace App
{
    public sealed class SupportUrlProvider : ISupportInfo
    {
        private readonly System.Lazy<IPathProvider> pathProvider;
        private readonly System.Lazy<ILogWriter> logWriter;
        private readonly System.Lazy<IStreamOpener> streamOpener;
        private readonly System.Lazy<IStreamProcessor> streamProcessor;
        private readonly Dictionary<SolutionArticle, string> supportUrls;

        public SupportUrlProvider(
            System.Lazy<IPathProvider> pathProvider,
            System.Lazy<ILogWriter> logWriter,
            System.Lazy<IStreamOpener> streamOpener,
            System.Lazy<IStreamProcessor> streamProcessor)
        {
            // Each wrapper is passed to ArgumentCheck.NotNull with a resource string before it is stored.
            ArgumentCheck.NotNull<System.Lazy<IPathProvider>>(pathProvider, ResourceDecoder.btu(80354));
            ArgumentCheck.NotNull<System.Lazy<ILogWriter>>(logWriter, ResourceDecoder.btu(80379));
            ArgumentCheck.NotNull<System.Lazy<IStreamOpener>>(streamOpener, ResourceDecoder.btu(80408));
            ArgumentCheck.NotNull<System.Lazy<IStreamProcessor>>(streamProcessor, ResourceDecoder.btu(80441));
            this.pathProvider = pathProvider;
            this.logWriter = logWriter;
            this.streamOpener = streamOpener;
            this.streamProcessor = streamProcessor;
            supportUrls = new Dictionary<SolutionArticle, string>();
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made by callers affect what
        /// OpenArticle finds.
        /// </summary>
        public Dictionary<SolutionArticle, string> SupportUrls
        {
            get
            {
                return supportUrls;
            }
        }

        /// <summary>
        /// Reads "Article=Url" lines from SupportUrls.txt in the configuration folder; a missing file
        /// leaves the map empty, an unknown article is logged and skipped.
        /// </summary>
        public void LoadSupportUrls()
        {
            // Clearing first makes each load a full replacement: entries from an earlier load
            // disappear even when the file is now missing.
            supportUrls.Clear();
            string path = System.IO.Path.Combine(pathProvider.Value.GetConfigPath(), "SupportUrls.txt");
            if (!System.IO.File.Exists(path))
            {
                return;
            }
            // Disposing the reader also closes the stream that OpenStream returned.
            using (var reader = new System.IO.StreamReader(streamOpener.Value.OpenStream(path)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Splits at the first '=' only, so "Foo = a=b" gives key Foo and value "a=b";
                    // split > 0 rejects lines that start with '='. Enum.TryParse is case-sensitive
                    // here and also accepts numeric text, including values the enum does not
                    // define.
                    int split = line.IndexOf('=');
                    if (split > 0 && System.Enum.TryParse(line.Substring(0, split).Trim(), out SolutionArticle article))
                    {
                        // Assigning through the indexer lets a later line for the same article
                        // overwrite an earlier one.
                        supportUrls[article] = line.Substring(split + 1).Trim();
                    }
                    else if (line.Trim().Length > 0)
                    {
                        // Any non-blank line that fails the test above is written out unchanged,
                        // including lines with no '='; blank and white-space-only lines are
                        // dropped without logging.
                        logWriter.Value.WriteLine(line);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the article's page in the browser; an article without a url is only logged.
        /// </summary>
        public void OpenArticle(SolutionArticle article)
        {
            // Only looks up the map and never reloads, so while the map is empty every request is
            // logged.
            if (!supportUrls.TryGetValue(article, out string url))
            {
                logWriter.Value.WriteLine(article.ToString());
                return;
            }
            // UseShellExecute hands the URL to the shell's registered handler; Process.Start
            // throws if the shell cannot open it.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
