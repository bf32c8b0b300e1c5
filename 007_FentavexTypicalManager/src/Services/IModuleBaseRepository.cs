/*
 * Declares a repository that assigns typical selections to a module and looks up a module base
 * either by its Guid id or by its integer number.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public interface IModuleBaseRepository
    {
        void AssignSelections(
            IModuleBase module,
            IEnumerable<ISelectionTypicalBase> selections);

        #region GUI

        IModuleBase GetModuleBaseById(System.Guid id);

        IModuleBase GetModuleBaseByNumber(int number);

        #endregion GUI
    }
}
