/*
 * Contract for opening forms that edit the allowed values of a selection-list attribute, either on
 * their own or within a product configuration. In the configuration case, the elements already in
 * the map and a context session are passed as well. Neither method returns a result.
 */
using DevExpress.XtraBars.Docking2010;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAllowedValuesPopupController
    {
        void ShowEditProductConfigurationSelectionListAllowedValuesForm(
            IAttributeLookUp attribute,
            IEnumerable<IProductConfigurationElement> lookUpValuesInMap,
            IContextSession contextSession);

        void ShowEditSelectionListAllowedValuesForm(IAttributeLookUp attribute);
    }
}
