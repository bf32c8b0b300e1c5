/*
 * Checks the string extension methods ReplaceAll, SplitInChunks and IndexesOf, including how they
 * treat null and empty text.
 */
using System.Collections.Generic;
using App;
using Xunit;

namespace TypicalManager.UnitTesting.App
{
    public class StringSplitterTests
    {
        [Fact]
        public void ReplaceAllAppliesLongerKeysFirst()
        {
            var replacements = new Dictionary<string, string> { { "a", "Y" }, { "ab", "X" } };

            // With longer keys first, "ab" becomes X and the remaining "a" becomes Y; applying "a"
            // first would have given "Yb-Y".
            Assert.Equal("X-Y", "ab-a".ReplaceAll(replacements));
        }

        [Fact]
        public void SplitInChunksCutsFixedLengthsAndGivesOneEmptyChunkForNoText()
        {
            Assert.Equal(new[] { "ab", "cd", "e" }, "abcde".SplitInChunks(2));
            // Null and empty text both give a single empty chunk, never an empty array.
            Assert.Equal(new[] { string.Empty }, ((string)null).SplitInChunks(2));
            Assert.Equal(new[] { string.Empty }, string.Empty.SplitInChunks(2));
        }

        [Fact]
        public void IndexesOfGivesTheStartsOfNonOverlappingMatches()
        {
            // In "aaaa" the match at index 1 overlaps the one at 0, so only 0 and 2 are returned.
            Assert.Equal(new[] { 0, 2 }, "aaaa".IndexesOf("aa"));
            Assert.Empty(((string)null).IndexesOf("aa"));
        }
    }
}
