namespace App
{
	/// <summary>
	/// Extension lists as private consts: each holds upper-case extensions with leading dots joined
	/// by semicolons, like '.TXT;.XML', and is visible only inside this class.
	/// </summary>
	public static class PlcFileExtensions
	{
		private const string TextXmlFormats = ".TXT;.XML";

		private const string TextAwlCfgFormats = ".TXT;.AWL;.CFG";

		private const string TextFormats = ".TXT";

		private const string ProjectExportFormats = ".XSY;.XPG;.XBD;.XHW;.XFM;.XCR";

		/// <summary>
		/// Same text as TextFormats.
		/// </summary>
		private const string PlainTextFormats = ".TXT";

		private const string TextStFormats = ".TXT;.ST";

		/// <summary>
		/// Same text as TextStFormats.
		/// </summary>
		private const string TextStructuredFormats = ".TXT;.ST";

		private const string TextCdmFormats = ".TXT;.CDM";

		private const string TextCxrFormats = ".TXT;.CXR";

		private const string TextL5kFormats = ".TXT;.L5K;.CSV;.XML";

		private const string TextLogixFormats = ".TXT;.L5K;.L5X;.XML;.CSV;.ACD";
	}
}
