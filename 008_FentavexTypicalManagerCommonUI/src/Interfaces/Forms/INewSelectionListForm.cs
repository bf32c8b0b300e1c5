using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Definition of the interface for the new selection list form
    /// </summary>
    public interface INewSelectionListForm : IFormBase
    {
        #region Properties
        /// <summary>
        /// Gets the new selection list.
        /// </summary>
        /// <value>The new selection list.</value>
        IAttributeLookUpItemList NewSelectionList { get;}

        #endregion
    }
}
