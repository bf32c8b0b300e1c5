/*
 * Fixed control center settings. TypicalManagerDatabase.Users loads users only for databases whose
 * version exceeds MinimumVersion 3.2.0.0.
 */
using System;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils
{
    public static class ControlCenterConfiguration
    {
	    public static class Database
	    {
		    public static readonly Version MinimumVersion = new Version(3, 2, 0, 0);
	    }
    }
}
