/*
 * Delegate that returns whether the objects may be deleted and reports through showDeleteQuestion
 * whether to ask.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate bool AllowDelete(List<IFentavexBase> fentavexObjects, out bool showDeleteQuestion);
}
