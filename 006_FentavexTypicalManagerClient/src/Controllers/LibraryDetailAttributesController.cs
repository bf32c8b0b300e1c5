/*
 * Builds the attribute definition grid for the library detail and connects the add, edit, copy,
 * delete and find-references actions of a button extender and a context menu extender to handlers
 * that keep the grid's backing collection in step. The creation overloads choose a session, an
 * attribute collection and a view kind and pass them down to CreateAttributeDataViewLibraryUc.
 * That method stores the three in fields that every later action reads, so a grid must be created
 * before any action fires. The excluded main and take-over types are also held in fields and
 * handed to the attribute definition form on new, edit and copy. Events from the form controller
 * are forwarded unchanged to this controller's subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;

namespace Fentavex.TypicalManager.Client.Controllers
{
  internal partial class LibraryDetailAttributesController
      : BaseController, ILibraryDetailAttributesController
  {
    #region Private Fields
    /// <summary>
    /// Grid built by the last creation call; every action handler reads its focused or selected
    /// records.
    /// </summary>
    private IBaseGridUC fAttributeGridUC;
    /// <summary>
    /// Session that new and copied attributes are created in and that edited attributes are mapped
    /// back into.
    /// </summary>
    private IContextSession fContextSession;
    /// <summary>
    /// Collection bound to the grid; handlers add, replace and remove entries so the grid reflects
    /// each change.
    /// </summary>
    private EntityCollection<IAttributeBase> fAttributeCollection;
    /// <summary>
    /// Main types the form must not offer. Set by creation overloads or DisableAttributeTypes.
    /// </summary>
    private IEnumerable<AttributeMainType> fDisabledTypes;
    /// <summary>
    /// Take-over types the form must not offer; the single-list overload sets this to null.
    /// </summary>
    private IEnumerable<AttributeDefinitionTakeOverType> fDisabledTakeOverTypes;
    private IAttributeDefinitionFormController fAttributeDefinitionFormController;
    private IAttributeDefinitionTypeDtoHelper fTypeDtoHelper;
    private IAttributeService fAttributeService;
    private IDetailAttributeContextMenuExtender fContextMenuExtender;
    private IDetailAttributeButtonExtender fButtonExtender;
    #endregion

    #region Constructor
    public LibraryDetailAttributesController()
        : base(GuiView.Model)
    {
      SetEvents();
    }
    #endregion

    #region Events
    public event EventHandler OnAttributeInCollectionChanged;
    public event EventHandler OnSelectionListUpdated;
    public event CanDeleteItemsEventHandler OnCanDeleteItemsEventHandler;
    public event CancelEventHandler CanManageSelectionLists;

    #endregion
    #region Private Properties
    /// <summary>
    /// Each of these services is resolved on first access and cached in its backing field, so later
    /// reads reuse the same instance.
    /// </summary>
    private IAttributeDefinitionFormController AttributeDefinitionFormController => fAttributeDefinitionFormController ?? (fAttributeDefinitionFormController = Resolve<IAttributeDefinitionFormController>());
    private IAttributeDefinitionTypeDtoHelper TypeDtoHelper => fTypeDtoHelper ?? (fTypeDtoHelper = Resolve<IAttributeDefinitionTypeDtoHelper>());

    private IAttributeService AttributeService => fAttributeService ?? (fAttributeService = Resolve<IAttributeService>());

    private IDetailAttributeContextMenuExtender ContextMenuExtender => fContextMenuExtender ?? (fContextMenuExtender = Resolve<IDetailAttributeContextMenuExtender>());

    private IDetailAttributeButtonExtender ButtonExtender => fButtonExtender ?? (fButtonExtender = Resolve<IDetailAttributeButtonExtender>());

    #endregion

    #region Private Methods

    /// <summary>
    /// Runs from the constructor, so the form controller is resolved and subscribed to as soon as
    /// this controller exists, once per instance.
    /// </summary>
    private void SetEvents()
    {
      AttributeDefinitionFormController.SelectionListsUpdated += SelectionListsUpdated;
      AttributeDefinitionFormController.CanDeleteItems += CanDeleteSelectionListItems;
      AttributeDefinitionFormController.CanManageSelectionLists += CanManageSelectionList;
    }

    private void CanManageSelectionList(object sender, CancelEventArgs e)
    {
      CanManageSelectionLists?.Invoke(sender, e);
    }

    private void CanDeleteSelectionListItems(object sender, CanDeleteItemsEventArgs e)
    {
      OnCanDeleteItemsEventHandler?.Invoke(sender, e);
    }

    private void SelectionListsUpdated(object sender, EventArgs e)
    {
      OnSelectionListUpdated?.Invoke(sender, e);
    }
    #endregion

    #region ILibraryDetailAttributesController

    public IBaseGridUC CreateAttributesDataViewLibraryForLocationFormat()
    {
      // Gets the location-format exclusion list from the service and builds the grid with no
      // take-over exclusions.
      return CreateAttributeDataViewLibrary(AttributeService.GetAttributesMainTypeExludedForLocationFormat());
    }

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    /// <exception cref="BusinessException">Unzureichende Berechtigung</exception>
    public IBaseGridUC CreateAttributeDataViewLibrary(IList<AttributeMainType> excludedTypes)
    {
      // Passes null for take-over exclusions, which also clears any earlier value of
      // fDisabledTakeOverTypes.
      return CreateAttributeDataViewLibrary(excludedTypes, null);
    }

    public IBaseGridUC CreateAttributeDataViewLibrary(IList<AttributeMainType> excludedTypes, IList<AttributeDefinitionTakeOverType> excludedTakeOverTypes)
    {
      // Exclusions are stored before the grid is built so every form opened from it sees them.
      fDisabledTypes = excludedTypes;
      fDisabledTakeOverTypes = excludedTakeOverTypes;

      // The same exclusion lists filter which attributes the service returns for the grid.
      return CreateAttributeDataViewLibrary(AttributeService.GetAttributes(excludedTypes, excludedTakeOverTypes));
    }

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    /// <exception cref="BusinessException">Unzureichende Berechtigung</exception>
    public IBaseGridUC CreateAttributeDataViewLibrary()
    {
      return CreateAttributeDataViewLibrary(BusinessServices.Data.CurrentSession);
    }

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    /// <exception cref="BusinessException">
    ///   Unzureichende Berechtigung auf <see cref="IAttributeBase">IAttributeBase</see>
    /// </exception>
    public IBaseGridUC CreateAttributeDataViewLibrary(Type type)
    {
      // Loads the attributes for the given type from the service and shows them in the detail view
      // using the current session.
      return CreateAttributeDataViewLibrary(BusinessServices.Data.CurrentSession, AttributeService.GetAttributes(true, type).ToEntityCollection<IAttributeBase>());
    }

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    /// <exception cref="BusinessException">
    ///    Unzureichende Berechtigung auf <see cref="IAttributeBase">IAttributeBase</see>
    /// </exception>
    public IBaseGridUC CreateAttributeDataViewLibrary(IContextSession contextSession)
    {
      // The same session is used to load the attributes and is kept for later form calls.
      return CreateAttributeDataViewLibrary(contextSession, AttributeService.GetAttributes<IAttributeBase>(contextSession: contextSession).ToEntityCollection());
    }

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    public IBaseGridUC CreateAttributeDataViewLibrary(IEnumerable<IAttributeBase> attributeCollection)
    {
      // Uses the current session and the detail view; the given attributes are converted to an
      // entity collection that becomes the backing collection.
      return CreateAttributeDataViewLibraryUc(BusinessServices.Data.CurrentSession, attributeCollection.ToEntityCollection(), GuiView.Detail);
    }

    /// <inheritdoc cref="CreateAttributeDataViewLibrary(IContextSession)"/>
    public IBaseGridUC CreateAttributeDataViewLibrary(IContextSession contextSession, GuiView guiView)
    {
      // Like the session-only overload, but the caller chooses the view kind.
      return CreateAttributeDataViewLibraryUc(contextSession, AttributeService.GetAttributes<IAttributeBase>(contextSession: contextSession).ToEntityCollection(), guiView);
    }

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    /// <exception cref="BusinessException">
    ///   Unzureichende Berechtigung auf <see cref="IAttributeBase">IAttributeBase</see>
    /// </exception>
    /// <exception cref="FunctionalException" />
    public IBaseGridUC CreateAttributeDataViewLibrary(IContextSession contextSession, EntityCollection<IAttributeBase> attributeCollection)
    {
      return CreateAttributeDataViewLibraryUc(contextSession, attributeCollection, GuiView.Detail);
    }

    /// <summary>
    /// Visibility applies to both extenders, while EnableButtons and EnableContextButtons each
    /// affect only one of them.
    /// </summary>
    public void ShowButtons(bool isVisible)
    {
      ButtonExtender.ShowButtons(isVisible);
      ContextMenuExtender.ShowButtons(isVisible);
    }

    public void EnableButtons(bool isEnabled)
    {
      ButtonExtender.SetButtonsEnabled(isEnabled);
    }

    public void EnableContextButtons(bool isEnabled)
    {
      ContextMenuExtender.SetButtonsEnabled(isEnabled);
    }

    /// <summary>
    /// Only forms opened afterwards see the new list; the grid is not reloaded and take-over
    /// exclusions stay unchanged.
    /// </summary>
    public void DisableAttributeTypes(IEnumerable<AttributeMainType> disabledTypes)
    {
      fDisabledTypes = disabledTypes;
    }
    #endregion

    #region Private Methods

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    /// <exception cref="BusinessException">
    ///   Unzureichende Berechtigung auf <see cref="IAttributeBase">IAttributeBase</see>
    /// </exception>
    /// <exception cref="FunctionalException" />
    private IBaseGridUC CreateAttributeDataViewLibraryUc(IContextSession contextSession, EntityCollection<IAttributeBase> attributeCollection, GuiView guiView)
    {
      // Fields are set before the grid is built, and the grid field is set before SetButtons and
      // CreateContextMenu, which attach to it.
      fContextSession = contextSession;
      fAttributeCollection = attributeCollection;

      fAttributeGridUC = GetAttributeDataViewLibrary(fAttributeCollection, guiView);
      SetButtons();
      CreateContextMenu();

      return fAttributeGridUC;
    }

    /// <summary>
    /// Removing each handler before adding it keeps it attached once when a grid is created again
    /// with the same cached extender. The buttons end up enabled but hidden until ShowButtons(true)
    /// is called.
    /// </summary>
    private void SetButtons()
    {
      ButtonExtender.ExtendUC(fAttributeGridUC);
      ButtonExtender.DoAddNewAttribute -= DoAddNewAttribute;
      ButtonExtender.DoAddNewAttribute += DoAddNewAttribute;
      ButtonExtender.DoEditAttribute -= DoEditAttribute;
      ButtonExtender.DoEditAttribute += DoEditAttribute;
      ButtonExtender.DoDeleteAttribute -= DoDeleteAttribute;
      ButtonExtender.DoDeleteAttribute += DoDeleteAttribute;
      ButtonExtender.DoCopyAttribute -= DoCopyAttribute;
      ButtonExtender.DoCopyAttribute += DoCopyAttribute;

      ButtonExtender.SetButtonsEnabled(true);
      ButtonExtender.ShowButtons(false);
    }

    /// <summary>
    /// Same remove-then-add wiring as SetButtons, plus find references; the menu entries also start
    /// enabled but hidden.
    /// </summary>
    private void CreateContextMenu()
    {
      ContextMenuExtender.ExtendUC(fAttributeGridUC);
      ContextMenuExtender.DoAddNewAttribute -= DoAddNewAttribute;
      ContextMenuExtender.DoAddNewAttribute += DoAddNewAttribute;
      ContextMenuExtender.DoEditAttribute -= DoEditAttribute;
      ContextMenuExtender.DoEditAttribute += DoEditAttribute;
      ContextMenuExtender.DoCopyAttribute -= DoCopyAttribute;
      ContextMenuExtender.DoCopyAttribute += DoCopyAttribute;
      ContextMenuExtender.DoDeleteAttribute -= DoDeleteAttribute;
      ContextMenuExtender.DoDeleteAttribute += DoDeleteAttribute;
      ContextMenuExtender.DoFindReferences -= DoFindReferences;
      ContextMenuExtender.DoFindReferences += DoFindReferences;
      ContextMenuExtender.SetButtonsEnabled(true);
      ContextMenuExtender.ShowButtons(false);
    }

    private void DoAddNewAttribute(object sender, EventArgs e)
    {
      AttributeNewExecution();
    }

    private void DoEditAttribute(object sender, EventArgs e)
    {
      AttributeEditExecution();
    }

    private void DoCopyAttribute(object sender, EventArgs e)
    {
      AttributeCopyExecution();
    }

    private void DoDeleteAttribute(object sender, EventArgs e)
    {
      AttributeDeleteExecution();
    }

    private void DoFindReferences(object sender, FindAllReferencesEventArgs e)
    {
      // A reference controller is resolved on each request, and this controller is passed as the
      // sender.
      Resolve<IReferenceController>().DoOnFindReferences(this, e);
    }

    /// <exception cref="BusinessException">
    ///   Unzureichende Berechtigung auf <see cref="IAttributeBase">IAttributeBase</see>
    /// </exception>
    /// <exception cref="FunctionalException" />
    private void AttributeNewExecution()
    {
      // New attributes are created in the shared session, with the stored exclusions limiting the
      // selectable types.
      AttributeDefinitionFormDto attributeDefinitionFormDto = new()
      {
        DisabledTypes = fDisabledTypes,
        DisabledTakeOverTypes = fDisabledTakeOverTypes,
      };

      IAttributeBase attributeNew =
          AttributeDefinitionFormController.OpenAttributeForm(attributeDefinitionFormDto, fContextSession);

      // A null result from the form means nothing was created, so the collection and grid stay
      // untouched.
      if (attributeNew == null)
      {
        return;
      }

      // BeginUpdate and EndUpdate bracket the change so the grid updates once. The finally block
      // ends the update and focuses the new row even if a subscriber throws.
      fAttributeGridUC.BeginUpdate();
      try
      {
        fAttributeCollection.Add(attributeNew);
        OnAttributeInCollectionChanged?.Invoke(this, EventArgs.Empty);
      }
      finally
      {
        fAttributeGridUC.EndUpdate();

        fAttributeGridUC.SetActiveRow(attributeNew);
      }
    }

    private void AttributeEditExecution()
    {
      IAttributeBase attribute = fAttributeGridUC.GetFocusedRecord<IAttributeBase>();

      // Example: if the focused attribute sits at position 3, indexInList is 3 and the edited
      // entity later replaces slot 3. Returns early when the collection is empty or the focused
      // attribute is not in it.
      int? indexInList = fAttributeCollection?.IndexOf(attribute);

      if (fAttributeCollection.IsNullOrEmpty() || indexInList < 0)
      {
        return;
      }

      // Editing happens in a nested unit of work on top of the shared session. If the form returns
      // null, the nested session is disposed without CommitIsolatedChanges being called.
      using (IContextSession contextSession = BusinessServices.Data.CreateNewContextSessionWithNestedUnitOfWork(fContextSession))
      {
        // The form receives this session's instance of the attribute, not the grid's instance.
        IAttributeBase attributeInSession = contextSession.GetEntityInSession(attribute);

        AttributeDefinitionFormDto attributeDefinitionFormDto = new()
        {
          AttributeDefinitionTypeDto = TypeDtoHelper.GetAttributeTypeDto(attributeInSession),
          AttributeMutation = AttributeMutation.Edit,
          DisabledTypes = fDisabledTypes,
          DisabledTakeOverTypes = fDisabledTakeOverTypes,
        };
        attributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute = attributeInSession;

        IAttributeBase attributeEdit = AttributeDefinitionFormController.OpenAttributeForm(attributeDefinitionFormDto, contextSession);

        if (attributeEdit == null)
        {
          return;
        }

        fAttributeGridUC.BeginUpdate();
        try
        {
          // Changes are committed from the nested session first, then the edited entity is fetched
          // from the shared session so the collection holds the shared-session instance.
          contextSession.CommitIsolatedChanges();
          fAttributeCollection[indexInList.Value] = fContextSession.GetEntityInSession(attributeEdit); ;
          OnAttributeInCollectionChanged?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
          fAttributeGridUC.EndUpdate();

          // The row is re-read from the collection slot because the entry was replaced inside the
          // try block.
          fAttributeGridUC.SetActiveRow(fAttributeCollection[indexInList.Value]);
        }
      }
    }

    private void AttributeCopyExecution()
    {
      IAttributeBase attribute = fAttributeGridUC.GetFocusedRecord<IAttributeBase>();

      if (attribute == null)
      {
        return;
      }

      // Unlike edit, copy opens the form on the grid's own instance in the shared session, with no
      // nested session. The result is appended rather than replacing the source.
      AttributeDefinitionFormDto attributeDefinitionFormDto = new()
      {
        AttributeDefinitionTypeDto = TypeDtoHelper.GetAttributeTypeDto(attribute),
        AttributeMutation = AttributeMutation.Copy,
        DisabledTypes = fDisabledTypes,
        DisabledTakeOverTypes = fDisabledTakeOverTypes,
      };
      attributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute = attribute;

      IAttributeBase attributeCopy = AttributeDefinitionFormController.OpenAttributeForm(attributeDefinitionFormDto, fContextSession);

      if (attributeCopy == null)
      {
        return;
      }

      fAttributeGridUC.BeginUpdate();
      try
      {
        fAttributeCollection.Add(attributeCopy);
        OnAttributeInCollectionChanged?.Invoke(this, EventArgs.Empty);
      }
      finally
      {
        fAttributeGridUC.EndUpdate();

        fAttributeGridUC.SetActiveRow(attributeCopy);
      }
    }

    /// <exception cref="LoggableException">
    ///   Mehrstufiges Löschen kann nicht Abgearbeitet werden
    /// </exception>
    /// <exception cref="FunctionalException" />
    private void AttributeDeleteExecution()
    {
      // Returns silently when nothing is selected.
      IList<AttributeBase> attributeSelected = fAttributeGridUC.GetSelectedRecords<AttributeBase>();

      if (attributeSelected.IsNullOrEmpty())
      {
        return;
      }

      // The progress dialog stays open through validation and confirmation; the finally block
      // closes it on every path, including cancel and a failed validation.
      DialogProgress.ShowForm(Interface.Enum.WaitAction.ValidatingRules);
      try
      {
        // Every selected attribute is validated before the user is asked. One failure throws and
        // nothing is removed.
        ValidateAttributesToDelete(attributeSelected);

        // Example: with 3 selected, the multiple-items text is formatted with the localized delete
        // caption and the count 3; with 1 selected, the single-item text is used.
        string returnText = attributeSelected.Count == 1 ? "Delete_1_Item".Localize() : "Delete_Multiple_Items".Localize("Caption_Delete".Localize(), attributeSelected.Count);

        if (FormDialog.ShowWarningCancelableDialog(returnText) != DialogResult.OK)
        {
          return;
        }

        // Each attribute is removed from the backing collection and then from the data layer. The
        // change event fires once per attribute, so deleting 3 raises it 3 times.
        foreach (AttributeBase attributeToDelete in attributeSelected)
        {
          _ = fAttributeCollection.Remove(attributeToDelete);
          attributeToDelete.Remove();
          OnAttributeInCollectionChanged?.Invoke(this, EventArgs.Empty);
        }
      }
      finally
      {
        DialogProgress.CloseForm();
      }
    }

    /// <exception cref="FunctionalException">
    ///   Anzeigeregeln wurden nicht erfüllt
    /// </exception>
    private void ValidateAttributesToDelete(IList<AttributeBase> attributes)
    {
      // Stops at the first attribute whose ValidateRemove returns a non-empty message and throws
      // that message; later attributes are not checked.
      foreach (AttributeBase attribute in attributes)
      {
        string validationMessage = attribute.ValidateRemove();
        if (validationMessage.IsNotEmpty())
        {
          throw new FunctionalException(validationMessage);
        }
      }
    }

    /// <exception cref="LoggableException">
    ///   Anzeigeelemente können nicht erzeugt werden, da kein Datenkontext
    ///   vorhanden ist
    /// </exception>
    private IBaseGridUC GetAttributeDataViewLibrary(IEnumerable<IAttributeBase> attributeCollection, GuiView guiView)
    {
      // Columns come from the attribute display-field builder, and the grid kind follows the
      // requested view.
      List<GridField> attributeDisplayedFieldsList = Resolve<IAttributeDisplayFieldsBuilder>().GetDisplayFieldsAttributeLibraryTabs();

      IBaseGridUC attributeLibraryView = UserControlBuilder.BuildBaseGrid(guiView);
      // Delegates are set on the new grid before Configure binds the collection and columns.
      SetDelegates(attributeLibraryView);
      attributeLibraryView.GridController.Configure(attributeCollection, attributeDisplayedFieldsList);

      // SetActiveRow(null) is called so no attribute starts as the active row.
      attributeLibraryView.SetActiveRow(null);
      return attributeLibraryView;
    }
    #endregion
  }
}
