/*
 * Holds string keys for IO, structure, unit and type-level values, plus an attribute prefix, a
 * regex pattern and a set of message texts. The const keys are compiled into each caller, so
 * changing one means rebuilding those callers. The static readonly texts are resolved at run time
 * through ResourceStrings.GetMessage and MessageCatalog.Lookup.
 */
namespace Fentavex.TypicalManager.Services
{
    public static class IoTagNames
    {
        /// <summary>
        /// Eleven four-letter keys, each IO plus two letters; for example IoAddressTag is IO
        /// followed by AD.
        /// </summary>
        public const string IoSymbolTag = "IOSY";
        public const string IoAddressTag = "IOAD";
        public const string IoTextTag = "IOTX";
        public const string IoStateTag = "IOST";
        public const string IoSpanTag = "IOSP";
        public const string IoUnitTag = "IOUN";
        public const string IoUpTag = "IOUP";
        public const string IoTerminalTag = "IOTE";
        public const string IoPositionTag = "IOPS";
        public const string IoParameterTag = "IOPA";
        public const string IoAvailabilityTag = "IOAV";

        /// <summary>
        /// Longer IO keys for project, tag and structure fields and the IO type. IOPRNAMEEXTRA and
        /// IOPRNAMEFULL-style names begin with IOPRNAME, so a prefix match on IoProjectName would
        /// also hit IoProjectNameExtra.
        /// </summary>
        public const string IoProjectName = "IOPRNAME";
        public const string IoProjectNameExtra = "IOPRNAMEEXTRA";
        public const string IoProjectFullName = "IOPRFULLNAME";
        public const string IoProjectId = "IOPRID";
        public const string IoProjectDescription = "IOPRDESC";
        public const string IoTagCode = "IOTAGCODE";
        public const string IoTagId = "IOTAGID";
        public const string IoTagDescription = "IOTAGDESC";
        public const string IoStructureCode = "IOSTRUCTCODE";
        public const string IoStructureId = "IOSTRUCTID";
        public const string IoType = "IOTYPE";

        /// <summary>
        /// Structure keys use an ST prefix, for a number and a position.
        /// </summary>
        public const string StructureNumber = "STNR";
        public const string StructurePosition = "STPS";

        /// <summary>
        /// Unit keys use a UN prefix; this number and position pair has the same shape as the
        /// structure pair above, with UN in place of ST.
        /// </summary>
        public const string UnitNumber = "UNNR";
        public const string UnitPosition = "UNPS";
        /// <summary>
        /// These seven are IO tag keys with UN prepended, so IOAD becomes UNIOAD. Only address,
        /// text, symbol, terminal, position, parameter and availability have a unit form.
        /// </summary>
        public const string UnitIoAddress = "UNIOAD";
        public const string UnitIoText = "UNIOTX";
        public const string UnitIoSymbol = "UNIOSY";
        public const string UnitIoTerminal = "UNIOTE";
        public const string UnitIoPosition = "UNIOPS";
        public const string UnitIoParameter = "UNIOPA";
        public const string UnitIoAvailability = "UNIOAV";

        /// <summary>
        /// Each of these eleven is the matching IO project, tag, structure or type key with UN
        /// prepended, so IOTAGCODE becomes UNIOTAGCODE and IOTYPE becomes UNIOTYPE.
        /// </summary>
        public const string UnitIoProjectName = "UNIOPRNAME";
        public const string UnitIoProjectNameExtra = "UNIOPRNAMEEXTRA";
        public const string UnitIoProjectFullName = "UNIOPRFULLNAME";
        public const string UnitIoProjectId = "UNIOPRID";
        public const string UnitIoProjectDescription = "UNIOPRDESC";
        public const string UnitIoTagCode = "UNIOTAGCODE";
        public const string UnitIoTagId = "UNIOTAGID";
        public const string UnitIoTagDescription = "UNIOTAGDESC";
        public const string UnitIoStructureCode = "UNIOSTRUCTCODE";
        public const string UnitIoStructureId = "UNIOSTRUCTID";
        public const string UnitIoType = "UNIOTYPE";


        /// <summary>
        /// Type keys use a TY prefix. TYPAGE and TYPAGEDESC form a value and description pair, and
        /// the DESC suffix repeats for the level, offset and temp keys below.
        /// </summary>
        public const string TypeAge = "TYPAGE";
        public const string TypeAgeDescription = "TYPAGEDESC";
        /// <summary>
        /// TYLVPATH and TYLV are the unnumbered level keys. TYLV is also the leading part of every
        /// numbered level key, so a prefix match on it catches all of them.
        /// </summary>
        public const string TypeLevelPath = "TYLVPATH";
        public const string TypeLevel = "TYLV";
        /// <summary>
        /// Level name keys run from 1 to 10, with no level 0. Each is TYLV plus the level number
        /// plus NAME, so level 7 gives TYLV7NAME.
        /// </summary>
        public const string TypeLevel1Name = "TYLV1NAME";
        public const string TypeLevel2Name = "TYLV2NAME";
        public const string TypeLevel3Name = "TYLV3NAME";
        public const string TypeLevel4Name = "TYLV4NAME";
        public const string TypeLevel5Name = "TYLV5NAME";
        public const string TypeLevel6Name = "TYLV6NAME";
        public const string TypeLevel7Name = "TYLV7NAME";
        public const string TypeLevel8Name = "TYLV8NAME";
        public const string TypeLevel9Name = "TYLV9NAME";
        /// <summary>
        /// The only two-digit level name key. Its number spans two characters after TYLV, so TYLV1
        /// is a prefix of both TYLV1NAME and TYLV10NAME.
        /// </summary>
        public const string TypeLevel10Name = "TYLV10NAME";
        /// <summary>
        /// Offset keys run from 0 to 9, one step below the name range. Level 0 has an offset key
        /// but no name key, and level 10 has a name key but no offset key.
        /// </summary>
        public const string TypeLevel0Offset = "TYLV0OFFSET";
        public const string TypeLevel1Offset = "TYLV1OFFSET";
        public const string TypeLevel2Offset = "TYLV2OFFSET";
        public const string TypeLevel3Offset = "TYLV3OFFSET";
        public const string TypeLevel4Offset = "TYLV4OFFSET";
        public const string TypeLevel5Offset = "TYLV5OFFSET";
        public const string TypeLevel6Offset = "TYLV6OFFSET";
        public const string TypeLevel7Offset = "TYLV7OFFSET";
        public const string TypeLevel8Offset = "TYLV8OFFSET";
        public const string TypeLevel9Offset = "TYLV9OFFSET";
        /// <summary>
        /// The unnumbered description key; it carries the same DESC suffix as TypeAgeDescription
        /// and has TYLV as its prefix.
        /// </summary>
        public const string TypeLevelDescription = "TYLVDESC";
        /// <summary>
        /// Level description keys cover 1 to 10, like the name keys. Each is TYLV plus the number
        /// plus DESC, for example TYLV4DESC, and TYLV10DESC again has a two-digit level.
        /// </summary>
        public const string TypeLevel1Description = "TYLV1DESC";
        public const string TypeLevel2Description = "TYLV2DESC";
        public const string TypeLevel3Description = "TYLV3DESC";
        public const string TypeLevel4Description = "TYLV4DESC";
        public const string TypeLevel5Description = "TYLV5DESC";
        public const string TypeLevel6Description = "TYLV6DESC";
        public const string TypeLevel7Description = "TYLV7DESC";
        public const string TypeLevel8Description = "TYLV8DESC";
        public const string TypeLevel9Description = "TYLV9DESC";
        public const string TypeLevel10Description = "TYLV10DESC";
        /// <summary>
        /// Offset description keys cover 0 to 9, like the offset keys. Each is its offset key with
        /// DESC appended, so TYLV2OFFSET becomes TYLV2OFFSETDESC.
        /// </summary>
        public const string TypeLevel0OffsetDescription = "TYLV0OFFSETDESC";
        public const string TypeLevel1OffsetDescription = "TYLV1OFFSETDESC";
        public const string TypeLevel2OffsetDescription = "TYLV2OFFSETDESC";
        public const string TypeLevel3OffsetDescription = "TYLV3OFFSETDESC";
        public const string TypeLevel4OffsetDescription = "TYLV4OFFSETDESC";
        public const string TypeLevel5OffsetDescription = "TYLV5OFFSETDESC";
        public const string TypeLevel6OffsetDescription = "TYLV6OFFSETDESC";
        public const string TypeLevel7OffsetDescription = "TYLV7OFFSETDESC";
        public const string TypeLevel8OffsetDescription = "TYLV8OFFSETDESC";
        public const string TypeLevel9OffsetDescription = "TYLV9OFFSETDESC";

        /// <summary>
        /// TYTEMP and TYTEMPDESC form another value and description pair under the TY prefix.
        /// </summary>
        public const string TypeTemp = "TYTEMP";
        public const string TypeTempDescription = "TYTEMPDESC";

        /// <summary>
        /// The prefix includes its trailing underscore, so a name like ART_ followed by a field
        /// name starts with it, while ART alone does not.
        /// </summary>
        public const string ArticleAttributePrefix = "ART_";

        /// <summary>
        /// A regex character class that matches one opening or closing parenthesis. Regex.Replace
        /// with an empty replacement would turn (A1) into A1; inside the brackets neither
        /// parenthesis needs escaping.
        /// </summary>
        public const string BracketPattern = @"[()]";

        /// <summary>
        /// Each field is computed once, when the class is initialized: the number picks a message
        /// through ResourceStrings.GetMessage and MessageCatalog.Lookup returns its text. That text
        /// stays fixed for the rest of the process. An exception thrown here surfaces as a
        /// TypeInitializationException on first use of a static field.
        /// </summary>
        public static readonly string ResourceText7145 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7145));
        public static readonly string ResourceText7206 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7206));
        public static readonly string ResourceText7269 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7269));
        public static readonly string ResourceText7330 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7330));
        public static readonly string ResourceText7385 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7385));
        public static readonly string ResourceText7446 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7446));
        public static readonly string ResourceText7501 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7501));
        public static readonly string ResourceText7564 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7564));
        public static readonly string ResourceText7641 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7641));
        public static readonly string ResourceText7698 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7698));
        public static readonly string ResourceText7761 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7761));
        public static readonly string ResourceText7828 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7828));
        public static readonly string ResourceText7889 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7889));
        public static readonly string ResourceText7958 = MessageCatalog.Lookup(ResourceStrings.GetMessage(7958));
        public static readonly string ResourceText8037 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8037));
        public static readonly string ResourceText8114 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8114));
        public static readonly string ResourceText8179 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8179));
        public static readonly string ResourceText8262 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8262));
        public static readonly string ResourceText8323 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8323));
        public static readonly string ResourceText8380 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8380));
        public static readonly string ResourceText8471 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8471));
        public static readonly string ResourceText8544 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8544));
        public static readonly string ResourceText8613 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8613));
        public static readonly string ResourceText8668 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8668));
        public static readonly string ResourceText8749 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8749));
        public static readonly string ResourceText8824 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8824));
        /// <summary>
        /// Each field name ends in the same number it passes to GetMessage, so renumbering a
        /// message means renaming its field to keep the two matching.
        /// </summary>
        public static readonly string ResourceText8893 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8893));
        public static readonly string ResourceText8956 = MessageCatalog.Lookup(ResourceStrings.GetMessage(8956));
        public static readonly string ResourceText9027 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9027));
        public static readonly string ResourceText9098 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9098));
        public static readonly string ResourceText9183 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9183));
        public static readonly string ResourceText9254 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9254));
        public static readonly string ResourceText9319 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9319));
        public static readonly string ResourceText9394 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9394));
        public static readonly string ResourceText9463 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9463));
        public static readonly string ResourceText9540 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9540));
        public static readonly string ResourceText9627 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9627));
        public static readonly string ResourceText9712 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9712));
        public static readonly string ResourceText9785 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9785));
        public static readonly string ResourceText9876 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9876));
        public static readonly string ResourceText9945 = MessageCatalog.Lookup(ResourceStrings.GetMessage(9945));
        public static readonly string ResourceText10010 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10010));
        public static readonly string ResourceText10109 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10109));
        public static readonly string ResourceText10190 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10190));
        public static readonly string ResourceText10267 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10267));
        public static readonly string ResourceText10330 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10330));
        public static readonly string ResourceText10383 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10383));
        public static readonly string ResourceText10458 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10458));
        public static readonly string ResourceText10525 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10525));
        public static readonly string ResourceText10584 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10584));
        public static readonly string ResourceText10665 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10665));
        public static readonly string ResourceText10716 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10716));
        /// <summary>
        /// Adding a text here follows the same pattern: a new static readonly field whose
        /// initializer calls GetMessage with the number and then Lookup.
        /// </summary>
        public static readonly string ResourceText10789 = MessageCatalog.Lookup(ResourceStrings.GetMessage(10789));
    }
}
