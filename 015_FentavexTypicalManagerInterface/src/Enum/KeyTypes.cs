using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.Enum
{
	/// <summary>
	/// Values are explicit and shown through Description attributes, so a stored number keeps
	/// meaning after reordering.
	/// </summary>
	public enum KeyTypes
	{
        /// <summary>
        /// for backwards compatibility
        /// </summary>
        [Description("Floating")]
        Floating = 0,

        /// <summary>
        /// non-floating is seatkey
        /// </summary>
        [Description("Local")]
        Local = 1,

        /// <summary>
        /// non-floating is named key
        /// </summary>
        [Description("Named local")]
        NamedLocal = 2,

        /// <summary>
        /// 1 day floating key
        /// </summary>
        [Description("Single day pass")]
        DayPass = 3,

        /// <summary>
        /// if the key is an offline license
        /// </summary>
        [Description("Offline")]
        Offline = 4
	}
}
