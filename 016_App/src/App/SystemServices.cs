/*
 * Two interfaces: a start and end date that can format a date and describe the range, and file and
 * directory operations by path.
 */
using System;
using System.IO;

namespace App
{
	public interface IDateRange
	{
		DateTime StartDate { get; }

		DateTime EndDate { get; }

		string FormatDate(DateTime date);

		string DescribeRange();
	}
	public interface IDirectoryService
	{
		bool FileExists(string path);

		/// <summary>
		/// Takes a flag, so the same call sets or clears read-only.
		/// </summary>
		void SetReadOnly(string path, bool readOnly);

		string ReadAllText(string path);

		DirectoryInfo GetDirectory(string path);
	}
}
