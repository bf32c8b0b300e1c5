/*
 * Kinds of variable for typicals and I/O data, each with a fixed number. Most members carry a
 * Description with a short code. Attribute (0), Article (27) and the unnumbered members at the end
 * have none. The numbers have gaps: 13, 14, 28 to 45, 58, 59, 68, 69 and 72 are unused.
 */
using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum VariableTypes
    {
        //QueryVariables

        Attribute = 0,

        /// <summary>
        /// The Description string holds the member's short code, which differs from the member
        /// name, so it is reached through the attribute and not through ToString.
        /// </summary>
        [Description("IOSY")]
        IO_Symbolic = 1,

        [Description("IOAD")]
        IO_Address = 2,

        [Description("IOTX")]
        IO_Text = 3,

        [Description("IOST")]
        IO_Station = 4,

        [Description("IOUN")]
        IO_Unit = 5,

        [Description("IOTE")]
        IO_Terminal = 6,

        /// <summary>
        /// ST_Number and UN_Number are 7 and 8, right after the IO_ members 1 to 6; the UNIO_
        /// members then take 9 to 12.
        /// </summary>
        [Description("STNR")]
        ST_Number = 7,

        [Description("UNNR")]
        UN_Number = 8,

        [Description("UNIOAD")]
        UNIO_Address = 9,

        [Description("UNIOTX")]
        UNIO_Text = 10,

        [Description("UNIOSY")]
        UNIO_Symbolic = 11,

        [Description("UNIOTE")]
        UNIO_Terminal = 12,

        //TextVariables

        [Description("TYPAGE")]
        Page = 15,

        [Description("TYPAGEDESC")]
        PageDescription = 16,



        [Description("IOSP")]
        IO_Station_Pos = 17,

        [Description("IOUP")]
        IO_Unit_Pos = 18,

        [Description("STPS")]
        ST_Pos = 19,

        [Description("UNPS")]
        UN_Pos = 20,

        [Description("IOPS")]
        IO_Position = 21,

        [Description("UNIOPS")]
        UNIO_Position = 22,

        [Description("IOPA")]
        IO_Panel = 23,

        [Description("UNIOPA")]
        UNIO_Panel = 24,

        [Description("TYLV")]
        Level = 25,

        [Description("TYLVDESC")]
        LevelDescription = 26,
        /// <summary>
        /// Article has no Description and so no short code; the next number used is 46.
        /// </summary>
        Article = 27,

        [Description("TYTEMP")]
        Typical_Template = 46,

        [Description("TYTEMPDESC")]
        Typical_Template_Description = 47,

        [Description("TYLVPATH")]
        Location_Path = 48,
        // The names the document service uses for the typical location variables.
        TypicalLocationLevel = Level,
        /// <summary>
        /// Aliases share their target's value, for example TypicalLocationModulePath is 48 like
        /// Location_Path, and they carry no Description of their own.
        /// </summary>
        TypicalLocationLevelDescription = LevelDescription,
        TypicalLocationModuleName = Typical_Template,
        TypicalLocationModuleDescription = Typical_Template_Description,
        TypicalLocationModulePath = Location_Path,

        //IO ADDITIONAL TEXT

        [Description("IOAV")]
        IO_Additional = 49,

        [Description("UNIOAV")]
        UNIO_Additional = 50,

        //CONTROL SYSTEM ATTRIBUTES

        [Description("UNIOPRNAME")]
        UNIO_ProductName = 51,

        [Description("UNIOPRID")]
        UNIO_ProductId = 52,

        [Description("UNIOPRDESC")]
        UNIO_ProductDescription = 53,

        [Description("UNIOTAGCODE")]
        UNIO_TagCode = 54,

        [Description("UNIOTAGID")]
        UNIO_TagId = 55,

        [Description("UNIOTAGDESC")]
        UNIO_FullTagCodeDescription = 56,

        [Description("UNIOSTRUCTCODE")]
        UNIO_StructureCode = 57,

        /// <summary>
        /// UNIO_StructureId jumps to 60, leaving 58 and 59 unused; IO_StructureId below does the
        /// same at 70.
        /// </summary>
        [Description("UNIOSTRUCTID")]
        UNIO_StructureId = 60,

        [Description("IOPRNAME")]
        IO_ProductName = 61,

        [Description("IOPRID")]
        IO_ProductId = 62,

        [Description("IOPRDESC")]
        IO_ProductDescription = 63,

        [Description("IOTAGCODE")]
        IO_TagCode = 64,

        [Description("IOTAGID")]
        IO_TagId = 65,

        [Description("IOTAGDESC")]
        IO_FullTagCodeDescription = 66,

        [Description("IOSTRUCTCODE")]
        IO_StructureCode = 67,

        [Description("IOSTRUCTID")]
        IO_StructureId = 70,


        [Description("IOTYPE")]
        IO_Type = 71,

        [Description("UNIOTYPE")]
        UNIO_Type = 73,

        [Description("IOPRNAMEEXTRA")]
        IO_ProductNameExtra = 74,

        [Description("UNIOPRNAMEEXTRA")]
        UNIO_ProductNameExtra = 75,

        [Description("IOPRFULLNAME")]
        IO_ProductFullName = 76,

        [Description("UNIOPRFULLNAME")]
        UNIO_ProductFullName = 77,
        /// <summary>
        /// The unnumbered members count on from UNIO_ProductFullName = 77, so BooleanVariable is 78
        /// and VText 91. A new explicit member numbered 78 to 91 would share a value with one of
        /// them.
        /// </summary>
        BooleanVariable,
        DecimalVariable,
        DoubleVariable,
        HLine,
        HText,
        Integer,
        IntegerVariable,
        SectorLine,
        SectorText,
        StringVariable,
        Text,
        /// <summary>
        /// Undefined is 89, not 0; the zero value is Attribute.
        /// </summary>
        Undefined,
        VLine,
        VText,
        }
}
