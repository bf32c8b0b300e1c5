/*
 * Removable level of a document location format, arranged as a tree in which TopLevel and
 * SubLevels link levels to one another and LocationFormatDocument refers to the containing format.
 * Each level also carries a name, a description, a new-page flag, level name and level description
 * objects and a template document, all read-only.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILocationFormatLevelDocument  : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, ILinked, ILinkedOwner, IRemovable
    {
        string Name { get; }
        string Description { get; }
        bool NewPage { get; }
        ILocationFormatDocument LocationFormatDocument { get; }
        ILocationFormatLevelName LocationFormatLevelName { get; }
        ILocationFormatLevelDescription LocationFormatLevelDescription { get; }
        ILocationFormatLevelDocument TopLevel { get; }
        IEnumerable<ILocationFormatLevelDocument> SubLevels { get; }
        ITemplateDocument TemplateDocument {get; }

    }
}
