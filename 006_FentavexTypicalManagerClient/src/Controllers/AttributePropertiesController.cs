/*
 * Builds and drives the attribute properties grid, in which each row is an attribute instance.
 * GetPropertiesUC creates the grid once and caches it, so the edit flag of the first call fixes
 * whether the value columns can be edited; the session overload also stores the session that
 * CurrentSession then prefers. Handlers for the look-up popup, the checked combo popup and the
 * look-up ellipsis limit the offered values using the product configuration of the attribute's
 * root typed part, after resolving a relation attribute to its value attribute. The interface
 * members refresh rows, refresh value cells and create allowed values through the cached grid, and
 * most of them expect GetPropertiesUC to have run first.
 */
using MoreLinq;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using C = Fentavex.TypicalManager.Common.UI.Events;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls.CopyPaste;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Enums;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.Enum;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
  /// <summary>
  /// Generic viewcontroller class for attribute properties. Each value displayed in this view is an attribute instance.
  /// </summary>
  internal partial class AttributePropertiesController : AttributeBaseController, IAttributePropertiesController
  {
    #region private fields
    /// <summary>
    /// Grid built by CreatePropertiesUC and kept for the controller's lifetime; every event handler
    /// and interface member reads it.
    /// </summary>
    private IBaseGridUC fPropertiesUC;
    /// <summary>
    /// Session given to GetPropertiesUC(IContextSession); while it is null, CurrentSession falls
    /// back to the base session.
    /// </summary>
    private IContextSession fContextSession;
    /// <summary>
    /// Resolved lazily by AllowedValuesController on first use.
    /// </summary>
    private IAllowedValuesPopupController fAllowedValuesController;

    #endregion
    

    /// <summary>
    /// Only forwards its services to the base controller; the grid is not built until
    /// GetPropertiesUC is called.
    /// </summary>
    public AttributePropertiesController(
      IArticleService articleService,
      IArticleSyncService articleSyncService,
      IValueSetHelper valueSetHelper,
      IDragDropArticleHelper dragDropArticleHelper,
      IAnalyticsManager analyticsManager,
      IArticleDisplayFieldsBuilder articleFieldsBuilder,
      IAttributeDisplayFieldsBuilder displayFieldsBuilder,
      IValueSetValueController valueSetController,
      IAttributeExpressionEditorController attributeExpressionEditorController,
      IValueSetService valueSetService,
      IFilterableContextMenuExtender filterableContextMenuExtender,
      IToggleValueSetContextMenuExtender toggleValueSetContextMenuExtender, 
      Lazy<IAttributeExpressionHelper> attributeExpressionHelper) : base(articleService,
                                              articleSyncService,
                                              valueSetHelper,
                                              dragDropArticleHelper,
                                              analyticsManager,
                                              articleFieldsBuilder,
                                              displayFieldsBuilder,
                                              valueSetController,
                                              attributeExpressionEditorController,
                                              valueSetService,
                                              filterableContextMenuExtender,
                                              toggleValueSetContextMenuExtender, 
                                              attributeExpressionHelper)
    { }

    #region private members
    /// <summary>
    /// Gets the current working context (ie. session).
    /// </summary>
    protected override IContextSession CurrentSession => fContextSession ?? base.CurrentSession;
    #endregion


    /// <summary>
    /// Resolved from the ServiceLocator on first access and cached in the backing field, so later
    /// calls reuse the same instance.
    /// </summary>
    private IAllowedLookUpService AllowedLookUpService =>
      fAllowedLookUpService ?? (fAllowedLookUpService = ServiceLocator.Get<IAllowedLookUpService>());


    /// <summary>
    /// Editable variant: the session is stored before the grid is requested, so the ellipsis and
    /// combo handlers see it.
    /// </summary>
    public IBaseGridUC GetPropertiesUC(IContextSession contextSession)
    {
      fContextSession = contextSession;
      return GetPropertiesUC(true);
    }

    /// <inheritdoc />
    public IBaseGridUC GetPropertiesUC()
    {
      // Read-only variant; it leaves any stored session untouched.
      return GetPropertiesUC(false);
    }


    private IBaseGridUC GetPropertiesUC(bool allowEdit)
    {
      // The first call wins: if GetPropertiesUC() runs before GetPropertiesUC(session), the later
      // call still returns the read-only grid, although the session is replaced.
      return fPropertiesUC ?? (fPropertiesUC = CreatePropertiesUC(allowEdit));
    }


    /// <summary> 
    /// Initialize the current view as properties-view
    /// with controls and bind it to generic delegates.
    /// </summary>
    private IBaseGridUC CreatePropertiesUC(bool allowEdit)
    {
      // Grid for the properties view with drag and drop enabled.
      var propertiesUC = UserControlBuilder.BuildBaseGrid(GuiView.PropertiesView, DragDropMode.DragDrop);

      // Copy, delete, create and Excel export buttons are hidden, so none of these toolbar actions
      // is offered here.
      propertiesUC.ShowCopyingButton = false;
      propertiesUC.ShowDeletingButton = false;
      propertiesUC.ShowCreateNewButton = false;
      propertiesUC.ShowExportExcelButton = false;

      // initialize grid with displaying-fields
      propertiesUC.GridController.Configure(null, GetDisplayFields(!allowEdit));

      // set tags for the properties grid view
      SetTags(propertiesUC, Position.PropertyBottomLeft);

      // set attribute's delegates
      SetAttributeBaseViewDelegates(propertiesUC, true, allowEdit, allowEdit);

      // set base class delegates
      SetBaseDelegates(propertiesUC);

      // Extends the grid to support the copying and pasting of attribute expressions.
      CopyPasteAttributeExpressionExtender.ExtendUC(propertiesUC);

      // Subscribe to GridController 
      propertiesUC.GridController.OnLookUpBeforePopup += GridController_OnLookUpBeforePopup;
      // Disables combo entries already taken by configuration attributes of the same definition.
      propertiesUC.GridController.OnBeforeComboBoxPopup += GridController_OnBeforeComboBoxPopup;
      // Opens the allowed-values form for the focused look-up attribute.
      propertiesUC.GridController.OnLookUpEllipsisClicked += GridController_OnLookUpEllipsisClicked;

      // The caller of GetPropertiesUC caches this instance in fPropertiesUC.
      return propertiesUC;
    }


    /// <summary>
    /// Resolved from the ServiceLocator on first access and cached.
    /// </summary>
    private IAllowedValuesPopupController AllowedValuesController =>
      fAllowedValuesController ?? (fAllowedValuesController = ServiceLocator.Get<IAllowedValuesPopupController>()); 


    /// <summary>
    /// Does nothing unless the focused record is an attribute whose value attribute is a look-up
    /// attribute.
    /// </summary>
    private void GridController_OnLookUpEllipsisClicked(object sender, EventArgs e)
    {
      var entity = fPropertiesUC.GetFocusedRecord<IFentavexBase>();

      if (!(entity is IAttributeBase attribute))
      {
        return;
      }

      // For a relation attribute, the related value attribute carries the look-up; otherwise the
      // attribute itself does.
      var valueAttribute = attribute.AttributeRelationValueAttribute ?? attribute;

      if (!(valueAttribute is IAttributeLookUp attributeLookUp))
      {
        return;
      }

      // A deferred query over the configuration elements whose value attribute definition equals
      // the look-up attribute; it is only evaluated by the allowed-values form.
      var rootTypedPartAttributes = attribute
                                    .GetRootTypedPart()
                                    .ProductConfiguration
                                    .ProductConfigurationElements
                                    .Where(ce => ce.ValueAttribute.Definition.Equals(attributeLookUp));

      // fContextSession is null here when the grid was obtained through the parameterless
      // overload.
      AllowedValuesController.ShowEditProductConfigurationSelectionListAllowedValuesForm(attributeLookUp, rootTypedPartAttributes, fContextSession);
    }


    /// <summary>
    /// Runs before a checked combo opens on a look-up attribute row; other editors or rows are left
    /// unchanged.
    /// </summary>
    private void GridController_OnBeforeComboBoxPopup(object sender, EventArgs e)
    {
      if (!(sender is CheckedComboBoxEdit comboBoxEdit)
       || !(fPropertiesUC.GridView.GetFocusedRow() is IAttributeBase attribute))
      {
        return;
      }

      var valueAttribute = GetValueAttribute(attribute);

      if (!(valueAttribute is IAttributeLookUp attributeLookUp))
      {
        return;
      }

      // Configuration attributes of the root typed part that share the look-up attribute's
      // definition, materialised once for the loop below.
      var configAttributes = attribute
                             .GetRootTypedPart()
                             .ProductConfiguration
                             .ProductConfigurationAttributes
                             .Where(configAttribute => configAttribute.Definition.Equals(attributeLookUp))
                             .ToList();

      // Example: if the configuration attributes hold the values "A" and "B", items A and B are
      // disabled and item C stays selectable.
      foreach (CheckedListBoxItem item in comboBoxEdit.InternalListBox.Items)
      {
        item.Enabled = !configAttributes.Select(x => x.ValueAsText).Contains(item.Value);
      }
    }


    /// <summary>
    /// Narrows a look-up drop-down to the values the attribute allows, but only in the value
    /// column.
    /// </summary>
    private void GridController_OnLookUpBeforePopup(object sender, EventArgs e)
    {
      if ( !(sender is LookUpEdit lookUpEdit))
      {
        return;
      }

      if (!(lookUpEdit.Properties.DataSource is IEnumerable<ILookUpListItem> lookUpListItems))
      {
        return;
      }

      var grid = fPropertiesUC.GridView;
      // Other columns keep their full list; only the ValueAsObject column is filtered.
      if (grid == null || grid.FocusedColumn.FieldName != "ValueAsObject")
      {
        return;
      }

      var entity = grid.GetFocusedRow();

      if (!(entity is IAttributeBase attribute))
      {
        return;
      }

      // The same relation-to-value resolution that the ellipsis handler uses.
      var valueAttribute = GetValueAttribute(attribute);

      if (!(valueAttribute is IAttributeLookUp attributeLookUp))
      {
        return;
      }

      // A deferred Where: Count and the editor's binding each enumerate it against
      // AllowedLookUpListItems.
      var filteredItems = lookUpListItems.Where(x => attributeLookUp.AllowedLookUpListItems.Contains(x));

      lookUpEdit.Properties.DataSource = filteredItems;
      // Sizes the drop-down to show every allowed item without scrolling, for example 3 rows for 3
      // allowed items, and 0 when none are allowed.
      lookUpEdit.Properties.DropDownRows = filteredItems.Count();
    }


    /// <summary>
    /// Returns the relation's value attribute when one is set, otherwise the attribute itself.
    /// </summary>
    private IAttributeBase GetValueAttribute(IAttributeBase attribute)
    {
      return attribute.AttributeRelationValueAttribute ?? attribute;
    }


    private List<Common.UI.GridField> GetDisplayFields(bool columnsReadonly)
    {
      // columnsReadonly is the inverse of allowEdit from CreatePropertiesUC.
      List<Common.UI.GridField> displayFields = GetDisplayFieldsAttributeWithValues(columnsReadonly);

      // The controller's ReadOnly state overrides the argument and locks every column.
      if (ReadOnly)
      {
        displayFields.ForEach(displayField => displayField.ReadOnly = true);
      }

      return displayFields;
    }

    /// <summary>
    /// Logic that should execute after the attribute value has changed.
    /// </summary>
    /// <param name="attribute">The current attribute.</param>
    /// <param name="e">The <see cref="ButtonPressedEventArgs"/> instance containing the event data.</param>
    /// <param name="view">The view.</param>
    internal override void ManageAttributeValueChange(IAttributeBase attribute, ButtonPressedEventArgs e, GridView view)
    {
      // A null attribute leaves the editor open and does nothing.
      if (attribute == null)
      {
        return;
      }

      // Call base functionality
      ManageAttributeValueChange(attribute, e.Button.Kind);

      // Custom attribute behavior only applies to PropertiesView
      view.HideEditor();
    }

    /// <summary>
    /// Must be done outside the DoGetColumnContentValueAttributeType
    /// which is part of the base behavior, just to avoid any
    /// sideeffects that may occur here.
    /// </summary>
    protected override Common.UI.GridField DoGetCellValueAttributeType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
    {
      // The base class builds the cell field first; subscribers then decide whether its look-up
      // ellipsis is shown.
      var field = base.DoGetCellValueAttributeType(fentavexBase, e);

      // A non-attribute row is passed on as null.
      var eventArgs = new C.EnableLookUpEllipsisEventArgs(fentavexBase as IAttributeBase);
      EnableLookUpEllipsisEventHandler?.Invoke(this, eventArgs);

      // The ellipsis is only enabled when the field has a look-up and a subscriber set
      // IsEllipsisEnabled.
      if (field?.Lookup != null && eventArgs.IsEllipsisEnabled)
      {
        field.Lookup.EnableEllipsis = true;
      }

      return field;
    }

    /// <summary>
    /// Raised for each cell field built by DoGetCellValueAttributeType.
    /// </summary>
    public event C.EnableLookUpEllipsisEventHandler EnableLookUpEllipsisEventHandler;

    #region ViewController Members

    /// <summary>
    /// Gets the caption of this controller.
    /// </summary>
    string IPropertiesController<IAttributeBase>.Caption => Language.GetString("Caption_Attributes");

    /// <summary>
    /// Replaces the grid's data source with the given attributes; the grid must already exist.
    /// </summary>
    void IPropertiesController<IAttributeBase>.RefreshData(IEnumerable<IAttributeBase> entities)
    {
      fPropertiesUC.GridView.GridControl.DataSource = entities;
    }

    /// <summary>
    /// Re-evaluates the value cells of all rows in the cached grid.
    /// </summary>
    void IAttributePropertiesController.RefreshAllValueAsObjectCells()
    {
      RefreshAllValueAsObjectCells(fPropertiesUC);
    }

    /// <summary>
    /// Same refresh as RefreshAllValueAsObjectCells.
    /// </summary>
    void IAttributePropertiesController.RefreshValues()
    {
      RefreshAllValueAsObjectCells(fPropertiesUC);
    }

    /// <summary>
    /// Walks every visible row and creates missing allowed values for enum look-up attributes and
    /// their relation value attributes.
    /// </summary>
    void IAttributePropertiesController.UpdateUnsavedAllowedValues()
    {
      var grid = fPropertiesUC?.GridView;
      if (grid == null)
      {
        return;
      }

      // Starting from -1 yields the first visible row; the loop ends when GetNextVisibleRow
      // returns int.MinValue.
      var visibleRow = grid.GetNextVisibleRow(-1);

      while (visibleRow != int.MinValue)
      {
        // Rows whose object is not an attribute are skipped, and the index still advances so the
        // loop cannot stall.
        if (!(grid.GetRow(grid.GetVisibleRowHandle(visibleRow)) is IAttributeBase attribute))
        {
          visibleRow = grid.GetNextVisibleRow(visibleRow);
          continue;
        }

        // Either cast may yield null, for example for a plain attribute without a relation; both
        // results are handed to the service.
        var lookUpAttribute = attribute as IAttributeLookUp;
        var lookUpRelatableAttribute = attribute.AttributeRelationValueAttribute as IAttributeLookUp;

        AllowedLookUpService.CreateIfEnumAndNotExists(lookUpAttribute);
        AllowedLookUpService.CreateIfEnumAndNotExists(lookUpRelatableAttribute);

        visibleRow = grid.GetNextVisibleRow(visibleRow);
      }
    }

    /// <summary>
    /// The dialog is owned by the form that hosts the grid.
    /// </summary>
    void IPropertiesController<IAttributeBase>.ShowWarningDialog(string message)
    {
      FormDialog.ShowWarningDialog(fPropertiesUC.ParentForm, message);
    }
    #endregion

    #region IViewController Members

    /// <summary>
    /// Intentionally empty; the grid fields are fixed when the grid is created.
    /// </summary>
    public void UpdateGridFields(IContextSession contextSession)
    {
    }
    #endregion
  }
}
