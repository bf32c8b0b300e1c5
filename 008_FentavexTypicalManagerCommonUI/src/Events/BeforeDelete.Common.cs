/*
 * Delegate that returns a boolean for a list of Fentavex objects together with their source row.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate bool BeforeDelete(List<IFentavexBase> fentavexObjects, object sourceRow);
}
