/*
 * Base control contract that also reports whether the control is persistent.
 */
using System;
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    public interface IPersistentUC : IBaseUC, IDisposable
    {
        #region Properties

        bool IsPersistentUC { get; }

        #endregion Properties
    }
}
