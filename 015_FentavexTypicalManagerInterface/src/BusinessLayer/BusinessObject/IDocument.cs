/*
 * A stored, named document that belongs to a project and a document type, carries a filter string
 * and a change record, and lists its document levels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IDocument : IFentavexOid
    {
        string Name { get; }
        string Description { get; }
        string UserName { get; }
        DateTime DateModified { get; }
        /// <summary>
        /// Text is a Stream rather than a string, so the content has to be read through stream
        /// calls.
        /// </summary>
        Stream Text { get; }
        string FilterString { get; }

        IProject Project { get; }
        IDocumentType DocumentType { get; }
        IEnumerable<IDocumentLevel> DocumentLevels { get; }
    }
}
