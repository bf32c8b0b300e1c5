/*
 * Contract for a popup controller that works with selection-list values inside a config map. Its
 * single method takes the lookup list, the allowed values, the ids already selected, the selected
 * view elements, the configuration and the map's context session, and returns a sequence of
 * strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAllowedValuesConfigMapPopupController
    {
        /// <summary>
        /// Handlers answer through the Cancel flag of CancelEventArgs.
        /// </summary>
        event CancelEventHandler CanManageSelectionLists;

        IEnumerable<string> ShowSelectSelectionListValuesForm(
            IAttributeLookUpItemList lookUpItemList,
            IEnumerable<IAllowedLookUpValue> allowedLookUpValues,
            IReadOnlyCollection<Guid> selectedItems,
            IEnumerable<IProductConfigurationViewElement> selectedViewElements,
            IProductConfiguration productConfiguration,
            IContextSession configMapContextSession
        );
    }
}
