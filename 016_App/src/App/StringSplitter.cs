/*
 * String extension methods: ReplaceAll applies many replacements in one call, SplitInChunks cuts
 * text into fixed-size pieces, and IndexesOf lists where a delimiter occurs. The two iterators run
 * lazily, so their checks happen when enumerated, not when called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App
{
	public static partial class StringSplitter
	{
		private const int MaxSearchTextLength = 110;

		private const int SearchTextCutLength = 100;

		public static string ReplaceAll(this string text, Dictionary<string, string> replacements)
		{
			// Longest keys first, so with {a: x, ab: y}, 'abc' becomes 'yc' rather than 'xbc'.
			// Replacements run in sequence, so text inserted by one can be matched by a later key;
			// an empty key makes string.Replace throw.
			return replacements.OrderByDescending((KeyValuePair<string, string> pair) => pair.Key.Length).Aggregate(text, (string result, KeyValuePair<string, string> pair) => result.Replace(pair.Key, pair.Value));
		}

		public static IEnumerable<string> SplitInChunks(this string text, int chunkLength)
		{
			if (IsNullOrEmptyText(text))
			{
				// Text the IsNullOrEmptyText check rejects still yields one empty chunk, so callers always get
				// at least one item.
				yield return string.Empty;
				yield break;
			}
			int position = 0;
			// chunkLength must be positive: with 0, position never grows and the loop never ends.
			// 'abcdefg' with 3 yields 'abc', 'def', 'g'; Math.Min trims the last piece.
			while (position < text.Length)
			{
				yield return text.Substring(position, Math.Min(chunkLength, text.Length - position));
				position += chunkLength;
			}
		}

		public static IEnumerable<int> IndexesOf(this string text, string delimiter)
		{
			if (IsNullOrEmptyText(text))
			{
				yield break;
			}
			int index = 0;
			while (true)
			{
				// Ordinal search compares characters exactly, with no culture rules.
				index = text.IndexOf(delimiter, index, StringComparison.Ordinal);
				if (index == -1)
				{
					yield break;
				}
				yield return index;
				// Skipping the whole delimiter gives non-overlapping hits: 'aaaa' with 'aa' yields
				// 0 and 2. The delimiter must be non-empty, or index never moves and the loop
				// never ends.
				index += delimiter.Length;
			}
		}
	}
}
