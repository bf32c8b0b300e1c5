using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Shows the chains of attributes that an attribute takes part in.
    /// </summary>
    public interface IProductController
    {
        void ShowAttributeChainsForm(IAttributeBase attribute);
    }
}
