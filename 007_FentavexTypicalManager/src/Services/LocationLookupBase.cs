/*
 * SoftwareLocationKey is an immutable key made of ten level names and a plugin Guid, meant for
 * hash-based lookups. The constructor turns null names into empty strings. The hash uses
 * upper-cased names, so keys that differ only in letter case get the same hash. Equality is left
 * to CompareKeys, so CompareKeys and GetHashCode must stay in step: any two keys that CompareKeys
 * reports as equal have to hash alike.
 */
namespace Fentavex.TypicalManager.Services
{
    using System;
    using App;

    internal abstract partial class LocationLookupBase
    {
        public partial class SoftwareLocationKey
        {
            public readonly string Level1Name;
            public readonly string Level2Name;
            public readonly string Level3Name;
            public readonly string Level4Name;
            public readonly string Level5Name;
            public readonly string Level6Name;
            public readonly string Level7Name;
            public readonly string Level8Name;
            public readonly string Level9Name;
            public readonly string Level10Name;
            public readonly Guid PluginGlobalId;

            public SoftwareLocationKey(string level1, string level2, string level3, string level4, string level5, string level6, string level7, string level8, string level9, string level10, Guid pluginGlobalId)
            {
                // Null is mapped to empty so that the ToUpper calls in GetHashCode never meet
                // null, and a null level and an empty level give the same key.
                Level1Name = level1 ?? string.Empty;
                Level2Name = level2 ?? string.Empty;
                Level3Name = level3 ?? string.Empty;
                Level4Name = level4 ?? string.Empty;
                Level5Name = level5 ?? string.Empty;
                Level6Name = level6 ?? string.Empty;
                Level7Name = level7 ?? string.Empty;
                Level8Name = level8 ?? string.Empty;
                Level9Name = level9 ?? string.Empty;
                Level10Name = level10 ?? string.Empty;
                PluginGlobalId = pluginGlobalId;
            }

            public override int GetHashCode()
            {
                // Hashing upper-cased copies makes "pump" and "PUMP" at the same level produce the
                // same hash. The Guid is hashed as it is.
                return HashCodeHelper.Combine(new object[]
                {
                    Level1Name.ToUpper(), Level2Name.ToUpper(), Level3Name.ToUpper(), Level4Name.ToUpper(), Level5Name.ToUpper(),
                    Level6Name.ToUpper(), Level7Name.ToUpper(), Level8Name.ToUpper(), Level9Name.ToUpper(), Level10Name.ToUpper(),
                    PluginGlobalId
                });
            }

            public override bool Equals(object obj)
            {
                // The as cast yields null both for a null argument and for an object of another
                // type, and either case compares unequal.
                var other = obj as SoftwareLocationKey;
                if (other == null)
                {
                    return false;
                }

                return CompareKeys(this, other) == 0;
            }
        }
    }
}
