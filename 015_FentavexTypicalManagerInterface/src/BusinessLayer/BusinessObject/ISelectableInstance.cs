/*
 * Adds a definition global id to the selected flag, and a method that receives the new selection
 * state.
 */
using System;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ISelectableInstance : ISelectable
    {
        Guid DefinitionGlobalId { get; }
        void SelectedChanged(bool isSelected);
    }
}
