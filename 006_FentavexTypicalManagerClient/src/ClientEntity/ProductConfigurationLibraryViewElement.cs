/*
 * A view element whose indirect selection comes from its children: it counts as indirectly
 * selected when any child is selected directly or indirectly.
 */
#region using

using System;
using System.Linq;

using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

#endregion

namespace Fentavex.TypicalManager.Client.ClientEntity
{
	public class ProductConfigurationLibraryViewElement : ProductConfigurationBaseViewElement
	{
		public ProductConfigurationLibraryViewElement(IProductConfigurationElement productConfigurationElement)
			: base(productConfigurationElement)
		{ }

		public ProductConfigurationLibraryViewElement(Guid id, string name)
			: base(id, name)
		{ }

		/// <summary>
		/// This recurses through the tree: a selected grandchild makes the middle child indirectly
		/// selected, which marks this element too; with no children the result is false.
		/// </summary>
		protected override bool IndirectSelect => 
			Children.Any(x => x.Selected || x.IndirectSelect);
	}
}
