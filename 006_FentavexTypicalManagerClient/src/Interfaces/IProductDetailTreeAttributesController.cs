using System;
namespace Fentavex.TypicalManager.Client.Interfaces
{    
    /// <summary>
    /// The contract for a product attribute detail tree controller
    ///</summary>
    public interface IProductDetailTreeAttributesController : IProductDetailTreeBaseController
    {	
        /// <summary>
        /// Raised when a value set has been unlinked from an attribute
        /// </summary>
        event EventHandler OnValueSetUnlinked;
    }
}
