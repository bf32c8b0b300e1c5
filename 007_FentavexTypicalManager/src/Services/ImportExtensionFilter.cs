/*
 * Keeps a fixed list of file extensions without leading dots, three of which come from resource
 * messages. It also has a private priority scale that runs from None at 0 to Highest at 5. The
 * list is built once, when the type is first initialized.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    public static class ImportExtensionFilter
    {
		private static readonly List<string> fImportExtensionsBlackList = new List<string>()
		{
			"accdr",
			"cod",
			"config",
			"cpl",
			"crt",
			"cur",
			"dll",
			"drv",
			"exe",
			"htm",
			"ico",
			"ini",
			"lnk",
			"log",
			"mp3",
			"oft",
			"sys",
			"tmp",
			"url",
			"xml",
			ResourceStrings.GetMessage(110031),
			ResourceStrings.GetMessage(110042),
			ResourceStrings.GetMessage(110051),
		};

		private static List<string> ImportExtensionsBlackList
		{
			get
			{
				return fImportExtensionsBlackList;
			}
		}

		private enum ImportPriority
		{
			None = 0,
			Low = 1,
			Normal = 2,
			High = 3,
			Higher = 4,
			Highest = 5,
		}
    }
}
