/*
 * Keeps the two-way link between an instance entity and its selection typical document: the
 * instance's own reference and the selection's collection of instances. On a copy,
 * TransferSelectionTd first sets the target's reference, then BuildTransferredLinksSelectionTd
 * adds the target to that selection's collection.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Keeps an instance typical document in the collection of its selected typical document, also across copies.
    /// </summary>
    internal static class SelectionTypicalDocumentService
    {
        /// <summary>
        /// Adds the instance only when a selection is given and does not already hold it, so
        /// repeated calls leave no duplicates.
        /// </summary>
        internal static void BuildLinksSelectionTd(InstanceSelectionTypicalDocumentDE instance, SelectionTypicalDocument selection)
        {
            if (selection != null && !selection.InstanceSelectionTypicalDocuments.Contains(instance)) selection.InstanceSelectionTypicalDocuments.Add(instance);
        }

        internal static void TransferSelectionTd(InstanceSelectionTypicalDocumentDE source, InstanceSelectionTypicalDocumentDE target, ITransferInfo transferInfo)
        {
            // Uses the transferred copy of the selection when the transfer has one, else the
            // source's own selection; a source without a selection leaves the target's reference
            // unchanged.
            if (source.SelectionTypicalDocument != null) target.SelectionTypicalDocument = transferInfo.LookUpItem(source.SelectionTypicalDocument) ?? source.SelectionTypicalDocument;
        }

        /// <summary>
        /// Reads the target's reference, so TransferSelectionTd must have run first for the target
        /// to join the transferred selection.
        /// </summary>
        internal static void BuildTransferredLinksSelectionTd(InstanceSelectionTypicalDocumentDE instance, InstanceSelectionTypicalDocumentDE source, ITransferInfo transferInfo) =>
            BuildLinksSelectionTd(instance, instance.SelectionTypicalDocument);
    }
}
