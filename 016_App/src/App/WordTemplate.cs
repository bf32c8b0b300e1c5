namespace App
{
	/// <summary>
	/// Template constants: an enum of export file types, marker and tag strings, a field-code
	/// format, and file dialog filters in the WinForms 'description|pattern' form.
	/// </summary>
	public static class WordTemplate
	{

		/// <summary>
		/// Lower-case members match file extensions, so pdf.ToString() gives 'pdf'; undefined is 10
		/// and Invalid shares that value, so either name may come back from ToString.
		/// </summary>
		public enum ExportFileTypes
		{
			docx,
			epub,
			rtf,
			txt,
			htm,
			html,
			xml,
			odt,
			mht,
			pdf,
			undefined,
			Invalid = undefined
		}

		public const string TextTag = "T";

		public const string LevelTag = "LVL";

		/// <summary>
		/// An opening and closing pair of two-character markers, each a reverse of the other.
		/// </summary>
		public const string OpenMarker = "<#";

		public const string CloseMarker = "#>";

		/// <summary>
		/// With 'T' and 3, string.Format gives ' DOCVARIABLE "T_3"', leading space included.
		/// </summary>
		public const string DocVariableFormat = " DOCVARIABLE \"{0}_{1}\"";

		public const string DocVariableKeyword = "DOCVARIABLE";

		public const string ImportFileFilter = "Import files (*.docx;*.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub)|*.docx;*.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub|Word document (*.docx)|*.docx|Rich Text Format (*.rtf)|*.rtf|Text files (*.txt)|*.txt|HyperText Markup Language Format (*.html;*.htm)|*.html;*.htm;|Web Archive, single file (*.mht)|*.mht|OpenDocument Text (*.odt)|*.odt|Word XML Document (*.xml)|*.xml|Electronic Publication (*.epub)|*.epub";

		/// <summary>
		/// Unlike the import filter, this one also offers PDF.
		/// </summary>
		public const string ExportFileFilter = "Files (*.docx;*.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub;*.pdf)|*.docx; *.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub;*.pdf|Word document (*.docx)|*.docx|Rich Text Format (*.rtf)|*.rtf|Text files (*.txt)|*.txt|HyperText Markup Language Format (*.html;*.htm)|*.html;*.htm;|Web Archive, single file (*.mht)|*.mht|OpenDocument Text (*.odt)|*.odt|Word XML Document (*.xml)|*.xml|Electronic Publication (*.epub)|*.epub|Portable Document File (*.pdf)|*.pdf";
	}
}
