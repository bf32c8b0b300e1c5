/*
 * Decides whether selection-list items may be deleted by asking the attribute lookup service
 * twice. The first check uses the items as they exist in the given context session; the second
 * uses the items as passed in. A session result of No is final. Otherwise the second check
 * decides, and the event is also flagged as locked by unsaved configuration changes when the
 * session allowed deletion only with configuration but the second check refuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using API = Fentavex.TypicalManager;
using static MoreLinq.Extensions.ForEachExtension;

namespace Fentavex.TypicalManager.Client.Helpers
{
    /// <summary>
    /// Helper class for <see cref="CanDeleteItemsEventArgs"/>.
    /// </summary>
    public sealed partial class SelectionListValuesHelper : ISelectionListValuesHelper
    {
        /// <summary>
        /// The lookup service is wrapped in Lazy, so it is resolved on first use, not at
        /// construction.
        /// </summary>
        public SelectionListValuesHelper(Lazy<API.IAttributeLookUpService> attributeLookupService)
        {
            attributeLookupService.ArgumentNotNull(nameof(API.IAttributeLookUpService));

            fAttributeLookupService = attributeLookupService;
        }

        void ISelectionListValuesHelper.CanDeleteSelectionListItems(CanDeleteItemsEventArgs e, Interface.BusinessLayer.Basic.IContextSession contextSession)
        {
            // With no items, the event arguments keep whatever values they arrived with.
            if (e.Items == null)
            {
                return;
            }

            var lookUpListItemsInConfigSession = new List<ILookUpListItem>();
            // Items that are not ILookUpListItem are skipped here and in the second check alike.
            e.Items.ForEach(item => 
            {
                if (item is ILookUpListItem lookupItem)
                {
                    lookUpListItemsInConfigSession.Add(contextSession.GetEntityInSession(lookupItem));
                }
            });

            var productUniqueSelectionListCanDeleteStatus =
                                        fAttributeLookupService.Value.GetProductUniqueSelectionListCanDeleteStatus(lookUpListItemsInConfigSession, out var productUniqueSelectionListUsedItems);

            if (productUniqueSelectionListCanDeleteStatus == CanDelete.No)
            {
                e.CanDelete = CanDelete.No;
                e.UsedItems = productUniqueSelectionListUsedItems;
                e.IsLockedByUnsavedConfigChanges = false;
                return;
            }

            var entityItems = e.Items.OfType<ILookUpListItem>();
            e.CanDelete = fAttributeLookupService.Value.GetProductUniqueSelectionListCanDeleteStatus(entityItems, out var canDeleteUsedItems);
            e.UsedItems = canDeleteUsedItems;
            // Example: session YesWithConfiguration with a second result of No gives CanDelete No
            // and locked true. A session result of Yes with No gives locked false.
            e.IsLockedByUnsavedConfigChanges = (productUniqueSelectionListCanDeleteStatus == CanDelete.YesWithConfiguration
                                                || productUniqueSelectionListCanDeleteStatus == CanDelete.YesWithConfigurationButLocking)
                                               && e.CanDelete == CanDelete.No;
        }
    }
}
