/*
 * Declares helpers over groups of user controls: removing persistent controls from their parent,
 * saving pending modifications, and testing whether data is modified.
 */
using System.Collections;
using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface IUserControlHelper
    {
        void RemovePersistentUserControlFromParent(IEnumerable controls);

        bool SaveLastModifications(IEnumerable<IBaseUC> userControls);

        bool DataIsModified(IEnumerable<IBaseUC> baseUCs);
    }
}
