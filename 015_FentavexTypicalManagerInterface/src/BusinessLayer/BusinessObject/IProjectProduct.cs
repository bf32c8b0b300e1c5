/*
 * Declares a project product as a structure entry placed in a project tree, with a parent,
 * children, an import date and internal and external reference ids.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProjectProduct : IProductStructureBase, ILinkedOwner
    {
        int RefId { get; }
        IProject Project { get; }
        IProjectProduct Parent { get; }
        /// <summary>
        /// Nullable, so a project product may have no import date.
        /// </summary>
        DateTime? ImportDate { get; }
        IEnumerable<IProjectProduct> Children { get; }
        string ExternalRefId { get; }

        /// <summary>
        /// Returns the owner typed as ILinkedOwner, the same contract this interface itself
        /// extends.
        /// </summary>
        ILinkedOwner GetOwner();
    }
}
