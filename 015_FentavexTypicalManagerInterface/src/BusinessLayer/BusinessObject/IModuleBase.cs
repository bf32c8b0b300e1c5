/*
 * Common module contract extended by IModuleDocument, IModuleElectrical and IModuleIo: descriptive
 * and grouping text, root, enabled, project-item and in-use flags, a module key, global and root
 * library Guids, a library and a value set. Function and HasActiveValueSet are the only settable
 * properties, ReloadAttributes is the only method, and SelectedAttributes sits beside the
 * IAttributeContainer members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IModuleBase : IFentavexBase, INotifyPropertyChanged, IType, ISelectable, ILinkedOwner, ILinked, ISequenceNumber, IAttributeContainer
    {
        string Name { get; }
        string Description { get; }
        string Function { get; set; }
        string Group { get; }
        string SubGroup { get; }
        bool IsRoot { get; }
        bool Enabled { get; }
        int ModuleKey { get; }
        bool IsProjectItem { get; }
        bool InUse { get; }
        Guid GlobalId { get; }
        Guid RootLibraryId { get; }
        ILibrary Library { get; }
        IValueSet ValueSet { get; }
        bool HasActiveValueSet { get; set; }
        bool DerivedFromTypical { get; }
        IEnumerable<IAttributeBase> SelectedAttributes { get; }

        void ReloadAttributes();
    }
}
