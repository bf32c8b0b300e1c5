/*
 * Maps the lookup item lists from the attribute lookup service onto their instances in a
 * caller-supplied context session and reloads them. It then reloads the text items reached through
 * the values of the text-type lists.
 */
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.Helpers.ProductConfiguration
{
    public partial class ProductConfigurationSessionHelper : IProductConfigurationSessionHelper
    {
        public ProductConfigurationSessionHelper(IAttributeLookUpService attributeLookupService)
        {
            Guard.IsNotNull(attributeLookupService, nameof(IAttributeLookUpService));
            AttributeLookupService = attributeLookupService;
        }

        /// <summary>
        /// Each list from the service is swapped for the session's own instance. ToList fixes that
        /// set, so the reloads and the OfType filter below use the same objects.
        /// </summary>
        public void SyncLookupItemListsInSession(IContextSession contextSession)
        {
            Guard.IsNotNull(contextSession, nameof(IContextSession));
            var lookupItemLists = AttributeLookupService.GetLookUpItemsList()
                                                       .Select(contextSession.GetEntityInSession<IAttributeLookUpItemList>)
                                                       .ToList();

            contextSession.Reload(lookupItemLists);

            // Only text-type lists add items here. The query is deferred, so it reads the value
            // collections when it is enumerated. If the second reload enumerates it, that happens
            // after the first reload.
            var lookupTextItems = lookupItemLists.OfType<IAttributeLookUpItemListText>()
                                                 .SelectMany(listText => listText.TextAttributeLookUpItemValues)
                                                 .Select(value => value.AttributeLookUpTextItem);

            contextSession.Reload(lookupTextItems);
        }
    }
}
