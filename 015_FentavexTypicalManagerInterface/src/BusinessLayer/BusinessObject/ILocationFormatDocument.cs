/*
 * Ties an IDocumentType to its location format level documents; each ILocationFormatLevelDocument
 * refers back through LocationFormatDocument.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationFormatDocument : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber
    {
        IDocumentType DocumentType { get; }

        IEnumerable<ILocationFormatLevelDocument> LocationFormatLevelDocuments { get; }
    }
}
