/*
 * Supplies the link rule for selection product interfaces: an owner's
 * TargetSelectionProductInterfaces are its children, and the linked selection itself serves as the
 * link.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
	internal partial class SelectionProductLinkRule
	{
		protected override XPBaseCollection GetChildCollection(SelectionProductInterface owner) => owner.TargetSelectionProductInterfaces;

		protected override ILinked CreateLink(SelectionProductInterface owner, SelectionProductInterface link) => link;
	}
}
