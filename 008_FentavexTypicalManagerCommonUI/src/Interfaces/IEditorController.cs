using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Defines an interface for a controller handling the grid or repository editors
    /// </summary>
    public interface IEditorController
    {
        #region Events

        /// <summary>
        /// Event launched when a button edit is being clicked
        /// </summary>
        event ButtonPressedEventHandler DoButtonEditOnClickEvent;

        /// <summary>
        /// Event Handler when a configuration is removed
        /// </summary>
        event ConfigurationEditorConfigurationRemovedEventHandler ConfigurationRemoved;

        /// <summary>
        /// Event Handler when a the back ground color of token editor is customer
        /// </summary>
        event TokenEditorCustomBackGroundEventHandler OnCustomTokenBackGroundColor;

        /// <summary>
        /// Event hander when a tooltip is done over a configuration value
        /// </summary>
        event ComponentEditorToolTipEventHandler OnShowToolTipPopUpValue;

        /// <summary>
        /// Event fired when combobox value is about to change
        /// </summary>
        event ChangingEventHandler OnComboBoxEditValueChanging;

        /// <summary>
        /// Event fired when combobox value has changed
        /// </summary>
        event EventHandler OnComboBoxEditValueChanged;

        /// <summary>
        /// Event fired when combobox popup happens
        /// </summary>
        event EventHandler OnBeforeComboBoxPopup;

        /// <summary>
        /// Event fired when a value has to be displayed as text
        /// </summary>
        event CustomDisplayTextEventHandler OnCustomDisplayTextEvent;

        /// <summary>
        /// Event fired when a custom button is pressed on a repository editor
        /// </summary>
        event ButtonPressedEventHandler OnEditorDeleteButtonClick;

        /// <summary>
        /// Event fired when a lookup cell ellipsis is pressed
        /// </summary>
        event EventHandler OnLookUpEllipsisClicked;

        #endregion Events

        /// <summary>
        /// Handles the grid look up editor.
        /// </summary>
        /// <param name="lookupData">The lookup data.</param>
        /// <returns>RepositoryItemGridLookUpEdit.</returns>
        RepositoryItemGridLookUpEdit CreateGridLookup(GridFieldLookupData lookupData);

        /// <summary>
        /// Creates a repository token edit based on the selected options
        /// </summary>
        /// <returns>RepositoryItemTokenEdit.</returns>
        RepositoryItemTokenEdit CreateTokenEdit();
    }
}
