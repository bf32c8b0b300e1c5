/*
 * Base lookup item with an owner definition Guid, a text and a description, whose value can be
 * read as text or as a double; ILookUpListItem adds a language-taking overload.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILookUpListItemBase : IFentavexBase, INotifyPropertyChanged, IType
    {
        Guid OwnerDefinitionId { get; }
        string Text { get; }
        string Description { get; }

        string GetValueAsText();
        double GetValueAsNumber();
    }
}
