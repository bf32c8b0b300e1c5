/*
 * Value keys for grouping document typicals by location. A DocumentLocationKey is an ordered list
 * of level keys, and two keys are equal when their levels are pairwise equal in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.DevExpressComponent.Service
{
    /// <summary>
    /// The location levels a document typical belongs under, top level first; equal keys share one location.
    /// </summary>
    internal sealed class DocumentLocationKey
    {
        public DocumentLocationKey(params DocumentLocationLevelKey[] levelKeys)
        {
            // Null levels are dropped, so the keys (a, null, b) and (a, b) are equal.
            DocumentLocationLevelKeys = levelKeys.Where(k => k != null).ToList();
        }

        public List<DocumentLocationLevelKey> DocumentLocationLevelKeys { get; }

        public override bool Equals(object obj)
        {
            return obj is DocumentLocationKey other && DocumentLocationLevelKeys.SequenceEqual(other.DocumentLocationLevelKeys);
        }

        public override int GetHashCode()
        {
            // The hash depends on the order of the levels. Levels hashing to h1 and h2 give
            // (17*31+h1)*31+h2, which wraps on overflow in the default unchecked context.
            return DocumentLocationLevelKeys.Aggregate(17, (hash, key) => hash * 31 + key.GetHashCode());
        }
    }

    internal sealed class DocumentLocationLevelKey
    {
        public DocumentLocationLevelKey(ILocationFormatLevelDocument locationFormatLevelDocument, string levelName, string levelDescription)
        {
            LocationFormatLevelDocument = locationFormatLevelDocument;
            LevelName = levelName;
            LevelDescription = levelDescription;
        }

        public ILocationFormatLevelDocument LocationFormatLevelDocument { get; }

        public string LevelName { get; }

        public string LevelDescription { get; }

        public override bool Equals(object obj)
        {
            // The static Equals compares the documents and also copes with nulls. The names are
            // compared ordinally and case-sensitively.
            return obj is DocumentLocationLevelKey other && Equals(LocationFormatLevelDocument, other.LocationFormatLevelDocument)
                && LevelName == other.LevelName && LevelDescription == other.LevelDescription;
        }

        public override int GetHashCode()
        {
            // The document is left out of the hash, which still keeps equal keys on equal hashes;
            // keys that differ only in their document share a hash bucket. Null text hashes like
            // an empty string.
            return (LevelName ?? string.Empty).GetHashCode() ^ (LevelDescription ?? string.Empty).GetHashCode();
        }
    }
}
