using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services {
    /// <summary>
    /// The allowed values of a look-up attribute; one without any gets every item of its list linked, as the database
    /// update that brought allowed values in does.
    /// </summary>
    internal sealed partial class AttributeLookUpMapper : IAllowedLookUpService {
        public IEnumerable<IAllowedLookUpValue> GetAllowedLookUpValues(IAttributeLookUp attributeLookUp) => GetOrderedAllowedValues(attributeLookUp);

        public void CreateIfEnumAndNotExists(IAttributeLookUp attributeLookUp) {
            if (attributeLookUp == null || attributeLookUp.AllowedLookUpValues.Any())
                return;
            var linker = ServiceLocator.Get<ILinkerService>();
            foreach (var listItem in attributeLookUp.LookUpList.ListItems.ToList())
                linker.Link((ILinkedOwner)attributeLookUp, (ILinked)listItem);
        }
    }
}
