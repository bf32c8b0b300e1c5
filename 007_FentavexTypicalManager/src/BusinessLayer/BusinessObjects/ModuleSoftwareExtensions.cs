/*
 * When a logical or SCADA module is not selected, each of its selection typicals is selectified. A
 * selected module is left as it is, and other module kinds throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	internal static class ModuleSoftwareExtensions
	{
		internal static void EnsureSelectionCleared([NotNull] this IModuleSoftware e)
		{
			IModuleSoftware module = e ?? throw new ArgumentNullException(nameof(e));
			switch (e.Selected)
			{
				case false:
				{
					e.SelectifyDerived();
					break;
				}
			}
		}

		private static void SelectifyDerived([NotNull] this IModuleSoftware e)
		{
			// Logical modules use their logical selection typicals and SCADA modules their SCADA
			// ones.
			var selectionTypicalSoftware = e switch
			{
				IModuleLogical x => (IEnumerable<ISelectionTypicalSoftware>)x.SelectionTypicalLogicals,
				IModuleScada x => x.SelectionTypicalScadas,

				_ => throw new NotSupportedException($"{e.GetType()} is not supported"),
			};

			foreach (var po in selectionTypicalSoftware) po.Selectify();
		}
	}
}
