using System.Collections.Generic;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Properties controller for entities of type T. T is contravariant (in), so a controller for
    /// IFentavexBase can be used where one for a derived type is expected.
    /// </summary>
    public interface IPropertiesController<in T> : IController where T : IFentavexBase
    {
        /// <summary>
        /// Gets the caption
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Read-only state of the properties view; settable after creation.
        /// </summary>
        bool ReadOnly { get; set; }
        
        /// <summary>
        /// Sets the data
        /// </summary>
        /// <param name="entities">Data to set as datasource</param>
        void RefreshData( IEnumerable<T> entities );

        /// <summary>
        /// Gets the property user-control
        /// </summary>
        /// <param name="contextSession">the context session</param>
        /// <returns>The created user-control</returns>
        IBaseGridUC GetPropertiesUC( IContextSession contextSession );

        /// <summary>
        ///  Shows a warning dialog
        /// </summary>
        /// <param name="message">Set the message to show</param>
        void ShowWarningDialog( string message );
        
        /// <summary>
        /// Updates the grid fields with existing objects in context session
        /// </summary>
        /// <param name="contextSession">the context session</param>
        void UpdateGridFields(IContextSession contextSession);
    }
}
