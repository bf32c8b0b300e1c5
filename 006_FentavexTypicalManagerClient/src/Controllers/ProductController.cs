using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Shows an attribute's chain: the attribute and, one after the other, the attributes that each takes its value from
    /// through its relation, as far as the chain reaches; an attribute met again closes it.
    /// </summary>
    internal class ProductController : IProductController
    {
        public void ShowAttributeChainsForm(IAttributeBase attribute)
        {
            var chain = new List<IAttributeBase>();
            for (var link = attribute; link != null && !chain.Contains(link); link = link.AttributeRelationValueAttribute)
                chain.Add(link);
            ServiceLocator.Get<IFormDialogController>().ShowInformationDialog(string.Join(" -> ", chain.Select(a => a.Name)));
        }
    }
}
