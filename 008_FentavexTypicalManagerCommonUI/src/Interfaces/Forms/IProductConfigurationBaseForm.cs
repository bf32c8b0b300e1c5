using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Defines an interface for the ItemEditor main form within ConfigurationMap.
    /// </summary>
    public interface IProductConfigurationBaseForm : IBaseTMForm
    {
        /// <summary>
        /// Occurs when the restore layout event occurs.
        /// </summary>
        event EventHandler RestoreLayout;

        /// <summary>
        /// Occurs when the save event occurs.
        /// </summary>
        event EventHandler Save;

        #region Properties

        /// <summary>
        /// Gets the closing type.
        /// </summary>
        ClosingType ClosingType { get; }

        #endregion Properties

        /// <summary>
        /// Setting Form caption from Product Structure Name
        /// </summary>
        /// <param name="productNameStructure">The product structure name to be displayed.</param>
        void SetConfigurationMapCaption(string productNameStructure);

        /// <summary>
        /// Brings the form to the front.
        /// </summary>
        void DoBringToFront();
       
        /// <summary>
        /// Closes with closing type.
        /// </summary>
        /// <param name="closingType">Type of the closing.</param>
        void Close(ClosingType closingType);
       
        /// <summary>
        /// Sets the dialog result.
        /// </summary>
        /// <param name="dialogResult">The dialog result.</param>
        void SetDialogResult(DialogResult dialogResult);
    }
}
