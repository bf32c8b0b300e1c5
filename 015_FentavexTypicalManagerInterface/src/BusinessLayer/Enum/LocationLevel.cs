/*
 * Depth in the location hierarchy, from Level_1 = 1 to Level_10 = 10 with None as 0, so a level's
 * number equals its depth. Only the Level_n members carry a Description caption, such as "Level
 * 3".
 */
using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
    public enum LocationLevel
    {
        None = 0,

        [Description("Level 1")]
        Level_1 = 1,

        [Description("Level 2")]
        Level_2 = 2,

        [Description("Level 3")]
        Level_3 = 3,

        [Description("Level 4")]
        Level_4 = 4,

        [Description("Level 5")]
        Level_5 = 5,

        [Description("Level 6")]
        Level_6 = 6,

        [Description("Level 7")]
        Level_7 = 7,

        [Description("Level 8")]
        Level_8 = 8,

        [Description("Level 9")]
        Level_9 = 9,

        [Description("Level 10")]
        Level_10 = 10,
        /// <summary>
        /// Level1 to Level10 and Location01 to Location10 are aliases; Location05, Level5 and
        /// Level_5 are all 5 and compare equal.
        /// </summary>
        Level1 = Level_1,
        Level2 = Level_2,
        Level3 = Level_3,
        Level4 = Level_4,
        Level5 = Level_5,
        Level6 = Level_6,
        Level7 = Level_7,
        Level8 = Level_8,
        Level9 = Level_9,
        Level10 = Level_10,
        Location01 = Level_1,
        Location02 = Level_2,
        Location03 = Level_3,
        Location04 = Level_4,
        Location05 = Level_5,
        Location06 = Level_6,
        Location07 = Level_7,
        Location08 = Level_8,
        Location09 = Level_9,
        Location10 = Level_10,
    }
}
