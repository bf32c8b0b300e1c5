/*
 * Action chosen for an obsolete item; the three Obsolete aliases share their values with Keep,
 * Delete and ReplaceBy.
 */
using System.ComponentModel;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Enum
{
	public enum ActionToObsolete
	{
		Keep,
		Delete,
		[Description("Replace by")]
		ReplaceBy,
		ReplacementFor,
		// No action chosen yet.
		Undetermined,
		KeepObsolete = Keep,
		DeleteObsolete = Delete,
		ReplaceObsolete = ReplaceBy
	}
}
