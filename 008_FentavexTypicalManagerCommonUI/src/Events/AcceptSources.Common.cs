/*
 * Delegate that decides whether the listed linked sources may be accepted at a target, given the
 * drag insert position.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate bool AcceptSources(ILinked target, List<ILinked> sources,
										DragInsertPosition dragInsertPosition);
}
