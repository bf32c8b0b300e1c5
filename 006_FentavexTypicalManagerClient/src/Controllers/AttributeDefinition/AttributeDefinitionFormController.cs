using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.Extensions;
using TranslationManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
  /// <summary>
  /// Runs the modal attribute definition dialog. It fills the form's base control with an
  /// information panel, a type panel, a subtype panel and an edit-warning panel, keeps the subtype
  /// panel in step with the chosen main type, and when OK is pressed validates the input and
  /// creates, copies or edits the attribute through the attribute services.
  /// </summary>
  public sealed class AttributeDefinitionFormController
    : BaseController<AttributeBase>,
      IAttributeDefinitionFormController
  {
    /// <summary>
    /// Replaced by InitializeForm each time a form opens. Its AttributeDefinitionTypeDto.Attribute
    /// is the value the dialog hands back after a successful OK.
    /// </summary>
    private AttributeDefinitionFormDto fAttributeDefinitionFormDto;
    private IAttributeDefinitionForm fAttributeDefinitionForm;
    /// <summary>
    /// The subtype controller that matches the current main type. It starts as the value
    /// controller, and its SubtypeDto is copied into the form DTO before saving and after the
    /// dialog closes.
    /// </summary>
    private IAttributeDefinitionSubtypeBaseController fActiveController;
    /// <summary>
    /// Stays null unless the session overload of OpenAttributeForm was used. When it is set, every
    /// create, copy and retype call uses the service overload that takes the session.
    /// </summary>
    private IContextSession fContextSession;
    private IAttributeDefinitionTypeDtoHelper fTypeDtoHelper;
    private IAttributeDefinitionInformationController fInformationController;
    private IAttributeDefinitionEditWarningController fEditWarningController;
    private IAttributeDefinitionTypeController fDefinitionTypeController;
    private IAttributeService fAttributeService;
    private IAttributeTypeService fAttributeTypeService;

    /// <summary>
    /// Resolved from the service locator on first read and cached in its field. The other services
    /// and helpers are resolved the same way.
    /// </summary>
    private IAttributeService AttributeService
    {
      get { return fAttributeService ?? (fAttributeService = ServiceLocator.Get<IAttributeService>()); }
    }

    private IAttributeDefinitionTypeDtoHelper TypeDtoHelper
    {
      get { return fTypeDtoHelper ?? (fTypeDtoHelper = ServiceLocator.Get<IAttributeDefinitionTypeDtoHelper>()); }
    }

    private IAttributeTypeService AttributeTypeService
    {
      get { return fAttributeTypeService ?? (fAttributeTypeService = ServiceLocator.Get<IAttributeTypeService>()); }
    }

    /// <summary>
    /// Created on first read, with its event handlers attached, and then cached, so the handlers
    /// are attached only once.
    /// </summary>
    private IAttributeDefinitionInformationController InformationController
    {
      get { return fInformationController ?? (fInformationController = CreateInformationController()); }
    }

    private IAttributeDefinitionEditWarningController EditWarningController
    {
      get
      {
        return fEditWarningController ??
               (fEditWarningController = ServiceLocator.Get<IAttributeDefinitionEditWarningController>());
      }
    }

    private IAttributeDefinitionTypeController DefinitionTypeController
    {
      get { return fDefinitionTypeController ?? (fDefinitionTypeController = CreateDefinitionTypeController()); }
    }

    /// <summary>
    /// Not cached: each read asks the service locator again.
    /// </summary>
    private IAttributeDefinitionSubtypeValueController SubtypeValueController
    {
      get { return ServiceLocator.Get<IAttributeDefinitionSubtypeValueController>(); }
    }

    /// <summary>
    /// Each read builds the controller through CreateSubtypeSelectionListController, which attaches
    /// the three forwarding handlers to the instance it returns.
    /// </summary>
    private IAttributeDefinitionSubtypeSelectionListController SubtypeSelectionListController
    {
      get { return CreateSubtypeSelectionListController(); }
    }

    private IAttributeDefinitionSubtypeUniqueIdentifierController SubtypeIdentifierController
    {
      get { return ServiceLocator.Get<IAttributeDefinitionSubtypeUniqueIdentifierController>(); }
    }

    private IAttributeDefinitionSubtypeCountController SubtypeCountController
    {
      get { return ServiceLocator.Get<IAttributeDefinitionSubtypeCountController>(); }
    }

    /// <summary>
    /// Each read builds the controller through CreateSubtypeTakeOverController, which copies
    /// DisabledTakeOverTypes from whichever form DTO is current at that moment.
    /// </summary>
    private IAttributeDefinitionSubtypeTakeOverController SubtypeTakeOverController
    {
      get { return CreateSubtypeTakeOverController(); }
    }

    public event EventHandler SelectionListsUpdated;
    public event CanDeleteItemsEventHandler CanDeleteItems;
    public event CancelEventHandler CanManageSelectionLists;
    public event EventHandler OnGroupFormClosed;
    /// <summary>
    /// The value controller is the default so fActiveController is never null. The empty DTO lets
    /// CreateSubtypeTakeOverController read DisabledTakeOverTypes before any form has been opened.
    /// </summary>
    public AttributeDefinitionFormController()
    {
      fActiveController = SubtypeValueController;
      fAttributeDefinitionFormDto = new AttributeDefinitionFormDto();
    }

    /// <summary>
    /// Forwards two events: the expression ellipsis button, which opens the expression editor, and
    /// the closing of the group form, which is re-raised as OnGroupFormClosed.
    /// </summary>
    private IAttributeDefinitionInformationController CreateInformationController()
    {
      var controller = ServiceLocator.Get<IAttributeDefinitionInformationController>();
      controller.ExpressionEllipsisButtonClicked += AttributeDefinitionInformationControllerExpressionEllipsisButtonClicked;
      controller.OnGroupFormClosed += GroupFormClosed;
      return controller;
    }

    /// <summary>
    /// Subscribes to main-type changes so that a different type choice swaps the subtype panel
    /// through UpdateSubtypeUC.
    /// </summary>
    private IAttributeDefinitionTypeController CreateDefinitionTypeController()
    {
      var controller = ServiceLocator.Get<IAttributeDefinitionTypeController>();
      controller.AttributeMainTypeHasChanged += AttributeDefinitionTypeControllerAttributeMainTypeHasChanged;
      return controller;
    }

    /// <summary>
    /// The handlers re-raise the controller's selection-list events from this controller, with the
    /// original sender.
    /// </summary>
    private IAttributeDefinitionSubtypeSelectionListController CreateSubtypeSelectionListController()
    {
      var controller = ServiceLocator.Get<IAttributeDefinitionSubtypeSelectionListController>();
      controller.SelectionListsUpdated += AttributeDefinitionSubtypeSelectionListControllerSelectionListsUpdated;
      controller.CanDeleteItems += AttributeDefinitionSubtypeSelectionListControllerCanDeleteItems;
      controller.CanManageSelectionLists += SelectionListControllerCanManageSelectionLists;
      return controller;
    }

    private void SelectionListControllerCanManageSelectionLists(object sender, CancelEventArgs e)
    {
      CanManageSelectionLists?.Invoke(sender,e);
    }

    private IAttributeDefinitionSubtypeTakeOverController CreateSubtypeTakeOverController()
    {
      var controller = ServiceLocator.Get<IAttributeDefinitionSubtypeTakeOverController>();
      controller.DisabledTakeOverTypes = fAttributeDefinitionFormDto.DisabledTakeOverTypes;
      return controller;
    }

    IAttributeBase IAttributeDefinitionFormController.OpenAttributeForm(AttributeDefinitionFormDto attributeDefinitionFormDto)
    {
      return OpenAttributeForm(attributeDefinitionFormDto);
    }

    /// <summary>
    /// The session goes to InformationController before the form is built, so the information panel
    /// has it from the start.
    /// </summary>
    IAttributeBase IAttributeDefinitionFormController.OpenAttributeForm(
      AttributeDefinitionFormDto attributeDefinitionFormDto,
      IContextSession contextSession)
    {
      SetContextSession(contextSession);
      return OpenAttributeForm(attributeDefinitionFormDto);
    }

    /// <summary>
    /// InitializeForm must run first, because every later Initialize step reads
    /// fAttributeDefinitionFormDto. CanChangeType decides whether both the type panel and the
    /// subtype panel are editable. The finally block disposes the form even if a setup step throws.
    /// </summary>
    private IAttributeBase OpenAttributeForm(AttributeDefinitionFormDto formDto)
    {
      fAttributeDefinitionForm = FormBuilder.BuildAttributeDefinitionForm(formDto.AttributeMutation);

      try
      {
        fAttributeDefinitionForm.ButtonOkClicked += AttributeDefinitionFormButtonOkClicked;
        InitializeForm(formDto);
        InitializeInformation();
        InitializeType(CanChangeType());
        InitializeSubtype(CanChangeType(), formDto.AttributeDefinitionTypeDto);
        InitializeEditWarning();

        var dialogResult = fAttributeDefinitionForm.ShowDialog();
        // Runs whatever the dialog result was, so the caller's type DTO reflects the subtype panel
        // even after Cancel.
        fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.SubtypeDto = fActiveController.SubtypeDto;

        // Attribute was set by CreateNewAttribute or EditAttribute during the OK click. Any other
        // result gives null.
        return dialogResult == DialogResult.OK ? fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute : null;
      }
      finally
      {
        fAttributeDefinitionForm?.Dispose();
      }
    }

    /// <summary>
    /// The in-use variant hides column 0 and row 1 and skips the information and type panels, so
    /// only the subtype can be edited, and values already in use are locked. Because InitializeForm
    /// keeps the DTO it is given, the SubtypeDto write below lands in the very
    /// attributeDefinitionTypeDto that is returned.
    /// </summary>
    AttributeDefinitionTypeDto IAttributeDefinitionFormController.OpenChangeAttributeInUseForm(
      AttributeDefinitionTypeDto attributeDefinitionTypeDto)
    {
      fAttributeDefinitionForm = FormBuilder.BuildAttributeDefinitionForm(AttributeMutation.Edit);

      try
      {
        // This OK handler only validates the subtype. It makes no service calls and leaves saving
        // to the caller.
        fAttributeDefinitionForm.ButtonOkClicked += ChangeAttributeFormButtonOkClicked;
        fAttributeDefinitionForm.HideColumn(0);
        fAttributeDefinitionForm.HideRow(1);
        var formDto = new AttributeDefinitionFormDto { AttributeDefinitionTypeDto = attributeDefinitionTypeDto };
        InitializeForm(formDto);

        InitializeSubtype(false, attributeDefinitionTypeDto);

        var dialogResult = fAttributeDefinitionForm.ShowDialog();
        fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.SubtypeDto = fActiveController.SubtypeDto;

        return dialogResult == DialogResult.OK ? attributeDefinitionTypeDto : null;
      }
      finally
      {
        fAttributeDefinitionForm?.Dispose();
      }
    }

    /// <summary>
    /// Same as the in-use variant, except the type row stays visible and both type and subtype are
    /// editable.
    /// </summary>
    AttributeDefinitionTypeDto IAttributeDefinitionFormController.OpenChangeAttributeNotInUseForm(
      AttributeDefinitionTypeDto attributeDefinitionTypeDto)
    {
      fAttributeDefinitionForm = FormBuilder.BuildAttributeDefinitionForm(AttributeMutation.Edit);

      try
      {
        fAttributeDefinitionForm.ButtonOkClicked += ChangeAttributeFormButtonOkClicked;
        fAttributeDefinitionForm.HideColumn(0);
        var formDto = new AttributeDefinitionFormDto { AttributeDefinitionTypeDto = attributeDefinitionTypeDto };
        InitializeForm(formDto);
        InitializeType(true);
        InitializeSubtype(true, attributeDefinitionTypeDto);

        var dialogResult = fAttributeDefinitionForm.ShowDialog();
        fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.SubtypeDto = fActiveController.SubtypeDto;

        return dialogResult == DialogResult.OK ? attributeDefinitionTypeDto : null;
      }
      finally
      {
        fAttributeDefinitionForm?.Dispose();
      }
    }

    AttributeDefinitionTypeDto IAttributeDefinitionFormController.OpenAttributeRelationForm(
      AttributeDefinitionTypeDto attributeDefinitionTypeDto,
      string comment)
    {
      fAttributeDefinitionForm = FormBuilder.BuildAttributeRelationForm(comment);

      try
      {
        fAttributeDefinitionForm.ButtonOkClicked += ChangeAttributeFormButtonOkClicked;
        fAttributeDefinitionForm.HideColumn(0);
        var formDto = new AttributeDefinitionFormDto { AttributeDefinitionTypeDto = attributeDefinitionTypeDto };
        InitializeForm(formDto);
        InitializeType(true);
        InitializeSubtype(true, attributeDefinitionTypeDto);
        // Must follow InitializeType, because it trims the items of the type panel that
        // InitializeType has just added.
        DefinitionTypeController.RemoveNotAttributeRelationItems();

        var dialogResult = fAttributeDefinitionForm.ShowDialog();
        fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.SubtypeDto = fActiveController.SubtypeDto;

        return dialogResult == DialogResult.OK ? fAttributeDefinitionFormDto.AttributeDefinitionTypeDto : null;
      }
      finally
      {
        fAttributeDefinitionForm?.Dispose();
      }
    }

    /// <summary>
    /// Reading InformationController here creates it, with its handlers attached, if that has not
    /// happened yet.
    /// </summary>
    private void SetContextSession(IContextSession contextSession)
    {
      fContextSession = contextSession;
      InformationController.ContextSession = contextSession;
    }

    /// <summary>
    /// The caller's DTO object itself is kept and mutated. A missing type DTO is replaced by the
    /// helper's default, so later steps can dereference AttributeDefinitionTypeDto without checks.
    /// </summary>
    private void InitializeForm(AttributeDefinitionFormDto formDto)
    {
      fAttributeDefinitionFormDto = formDto;
      fAttributeDefinitionFormDto.AttributeDefinitionTypeDto = formDto.AttributeDefinitionTypeDto ??
                                                               TypeDtoHelper.GetDefaultAttributeTypeDto();
    }

    private void InitializeInformation()
    {
      InformationController.AddAttributeDefinitionInformationUC(fAttributeDefinitionForm.GetBaseUserControl());

      // Fields are filled only when an attribute already exists, as when editing or copying. A new
      // attribute starts with an empty panel.
      if (fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute != null)
      {
        InformationController.SetFieldValues(fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute);
      }
    }

    private void InitializeType(bool isEditable)
    {
      DefinitionTypeController.AddAttributeDefinitionTypeUC(fAttributeDefinitionForm.GetBaseUserControl(),
          fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.AttributeMainType);

      // A read-only type panel is disabled entirely. Otherwise only the main types listed in
      // DisabledTypes are disabled.
      if (!isEditable)
      {
        DefinitionTypeController.Disable();
      }
      else
      {
        DefinitionTypeController.DisableAttributeTypes(fAttributeDefinitionFormDto.DisabledTypes);
      }
    }

    private void InitializeSubtype(
      bool isSubtypeEditable,
      AttributeDefinitionTypeDto definitionType)
    {
      // The controller is chosen from the main type stored in the form DTO, while the
      // definitionType argument is what gets assigned to it.
      SetActiveController(fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.AttributeMainType);

      fActiveController.DefinitionTypeDto = definitionType;
      fActiveController.AddAttributeDefinitionSubTypeUC(fAttributeDefinitionForm.GetBaseUserControl());

      if (!isSubtypeEditable)
      {
        // Locks the subtype values that are already in use while leaving the panel visible.
        fActiveController.SetCannotEditValuesInUse();
      }
    }

    private void InitializeEditWarning()
    {
      EditWarningController.AddAttributeDefinitionEditWarningUC(
        fAttributeDefinitionForm.GetBaseUserControl(),
        fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute,
        fAttributeDefinitionFormDto.AttributeMutation);
    }

    private bool CanChangeType()
    {
      // Example: a new attribute (Attribute null) gives true, editing an attribute whose InUse is
      // true gives false, and copying that same in-use attribute gives true because its mutation
      // is not Edit.
      return fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute == null ||
             !fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute.InUse ||
             fAttributeDefinitionFormDto.AttributeMutation != AttributeMutation.Edit;
    }

    private void GroupFormClosed(object sender, EventArgs e)
    {
      OnGroupFormClosed?.Invoke(sender, e);
    }

    private void AttributeDefinitionTypeControllerAttributeMainTypeHasChanged(
      object sender,
      AttributeMainTypeChangedEventArgs e)
    {
      // The DTO is updated first, so the new subtype controller receives the chosen main type.
      fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.AttributeMainType = e.AttributeMainType;
      UpdateSubtypeUC(e.AttributeMainType);
    }

    private void UpdateSubtypeUC(AttributeMainType attributeMainType)
    {
      // The subtype panel may not exist yet, for example while InitializeType runs before
      // InitializeSubtype. In that case only the DTO change above takes effect.
      if (fActiveController.SubtypeUC == null)
      {
        return;
      }

      var oldController = fActiveController;
      SetActiveController(attributeMainType);

      // Main types that map to the same controller, such as Text and Label, need no panel swap.
      if (fActiveController == oldController)
      {
        return;
      }

      fActiveController.DefinitionTypeDto = fAttributeDefinitionFormDto.AttributeDefinitionTypeDto;
      fActiveController.AddAttributeDefinitionSubTypeUC(fAttributeDefinitionForm.GetBaseUserControl());
      // The new controller adds its panel and then refreshes against the old controller, which
      // lets it take over or remove the previous panel.
      fActiveController.Refresh(fAttributeDefinitionForm.GetBaseUserControl(), oldController);
    }

    private void SetActiveController(AttributeMainType attributeMainType)
    {
      switch (attributeMainType)
      {
        case AttributeMainType.SelectionList:
          fActiveController = SubtypeSelectionListController;
          break;
        // Take-over types receive the form's DisabledTakeOverTypes list before the controller
        // becomes active.
        case AttributeMainType.TakeOver:
        {
          SubtypeTakeOverController.DisabledTakeOverTypes = fAttributeDefinitionFormDto.DisabledTakeOverTypes;
          fActiveController = SubtypeTakeOverController;
          break;
        }
        case AttributeMainType.Count:
          fActiveController = SubtypeCountController;
          break;
        case AttributeMainType.UniqueId:
          fActiveController = SubtypeIdentifierController;
          break;
        // Four main types share the plain value controller. Any main type not listed here throws
        // ArgumentOutOfRangeException.
        case AttributeMainType.Text:
        case AttributeMainType.Picture:
        case AttributeMainType.Block:
        case AttributeMainType.Label:
          fActiveController = SubtypeValueController;
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(attributeMainType), attributeMainType, null);
      }
    }

    private void AttributeDefinitionInformationControllerExpressionEllipsisButtonClicked(
      object sender,
      ButtonPressedEventArgs e)
    {
      // An existing attribute that refuses an expression aborts with a translated
      // FunctionalException. A new attribute always reaches the editor.
      if (fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute != null &&
          !fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute.CanSetExpression())
      {
        throw new FunctionalException(TranslationManager.GetString("Warning_UnableToModifyExpression"));
      }

      // The values may be null if form validation failed, and the owner is null when there is no
      // attribute yet.
      InformationController.ShowExpressionEditor(
        GetAttributeValuesFromForm(),
        fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute?.GetOwner());
    }

    private void AttributeDefinitionSubtypeSelectionListControllerSelectionListsUpdated(object sender, EventArgs e)
    {
      SelectionListsUpdated?.Invoke(sender, e);
    }

    private void AttributeDefinitionSubtypeSelectionListControllerCanDeleteItems(object sender, CanDeleteItemsEventArgs e)
    {
      CanDeleteItems?.Invoke(sender, e);
    }

    /// <summary>
    /// Returns null once validation has failed. By then the error dialog has been shown and
    /// DialogResult is None, so callers just stop.
    /// </summary>
    private IAttributeFormInfoValuesDto GetAttributeValuesFromForm()
    {
      if (!AttributeIsValid(InformationController.GetSelectedGroup()))
      {
        return null;
      }

      return InformationController.GetAttributeFormInfoValues();
    }

    /// <summary>
    /// Checks the subtype first, then the group. Each failure sets DialogResult to None, which
    /// keeps the modal dialog open after the OK click.
    /// </summary>
    internal bool AttributeIsValid(IAttributeGroup group)
    {
      if (!IsAttributeSubtypeValid())
      {
        FormDialog.ShowErrorDialog(fAttributeDefinitionForm, TranslationManager.GetString("Input_RequiredField"));
        fAttributeDefinitionForm.SetDialogResult(DialogResult.None);
        return false;
      }

      if (!string.IsNullOrEmpty(ValidateGroup(group)))
      {
        FormDialog.ShowErrorDialog(fAttributeDefinitionForm,
          TranslationManager.GetString("Input_ValueIsInvalid"));
        fAttributeDefinitionForm.SetDialogResult(DialogResult.None);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns an empty string when a group is selected. Otherwise it marks the group control with
    /// a critical error and returns the message.
    /// </summary>
    private string ValidateGroup(IAttributeGroup group)
    {
      var errorString = string.Empty;

      if (group == null)
      {
        errorString = TranslationManager.GetString("Input_RequiredField");
        fAttributeDefinitionForm.SetError(InformationController.GetGroupControl(), errorString, ErrorType.Critical);
      }

      return errorString;
    }

    private bool IsAttributeSubtypeValid()
    {
      // Clears earlier markers so that only the current failures are shown.
      fAttributeDefinitionForm.GetDxErrorProvider().ClearErrors();
      var validatedValues = fActiveController.GetValidatedValues();

      // Each entry pairs a control with its validity, and each invalid control gets a
      // required-field error.
      foreach (var x in validatedValues.Where(x => !x.Value))
      {
        fAttributeDefinitionForm.SetError(
          x.Key,
          TranslationManager.GetString("Input_RequiredField"),
          ErrorType.Critical);
      }

      // True only when every entry passes, so an empty result also counts as valid.
      return validatedValues.All(validatedValue => validatedValue.Value);
    }

    /// <summary>
    /// Closes with OK only when the subtype is valid. Otherwise the dialog stays open showing the
    /// error markers.
    /// </summary>
    private void ChangeAttributeFormButtonOkClicked(object sender, EventArgs e)
    {
      if (!IsAttributeSubtypeValid())
      {
        FormDialog.ShowErrorDialog(fAttributeDefinitionForm, TranslationManager.GetString("Input_RequiredField"));
        fAttributeDefinitionForm.SetDialogResult(DialogResult.None);
        return;
      }

      fAttributeDefinitionForm.SetDialogResult(DialogResult.OK);
      fAttributeDefinitionForm.Close();
    }

    private void AttributeDefinitionFormButtonOkClicked(object sender, EventArgs e)
    {
      // Copied before saving so that the service calls below see the subtype panel's current
      // state.
      fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.SubtypeDto = fActiveController.SubtypeDto;

      switch (fAttributeDefinitionFormDto.AttributeMutation)
      {
        case AttributeMutation.New:
          CreateNewAttribute();
          break;
        case AttributeMutation.Edit:
          EditAttribute();
          break;
        // Copy goes through the same path as New. CreateAttribute copies from the existing
        // attribute whenever one is present.
        case AttributeMutation.Copy:
          CreateNewAttribute();
          break;
      }
    }

    private void CreateNewAttribute()
    {
      IAttributeBase newAttribute = null;
      // The wait cursor is restored in finally, whatever path the method takes.
      var originalcursor = Cursor.Current;

      try
      {
        Cursor.Current = Cursors.WaitCursor;
        var group = InformationController.GetSelectedGroup();
        var newAttributeValues = GetAttributeValuesFromForm();

        if (newAttributeValues == null)
        {
          // Validation has already shown its error and left DialogResult at None, so returning
          // keeps the dialog open.
          return;
        }

        var attributeTypeDto = GetAttributeTypeDto();
        newAttribute = CreateAttribute(fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute, attributeTypeDto, group, newAttributeValues);

        if (ValidateAttribute(newAttribute))
        {
          fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute = newAttribute;
          fAttributeDefinitionForm.SetDialogResult(DialogResult.OK);
          fAttributeDefinitionForm.Close();
        }
        else
        {
          // A created attribute that fails validation is removed, so a rejected OK press does not
          // keep it.
          newAttribute?.Remove();
          fAttributeDefinitionForm.SetDialogResult(DialogResult.None);
        }
      }
      catch (Exception ex)
      {
        // newAttribute is still null if the exception came before creation, so ShowError only
        // removes an attribute that was actually made.
        ShowError(ex.Message, newAttribute);
      }
      finally
      {
        Cursor.Current = originalcursor;
      }
    }

    private AttributeDefinitionTypeDto GetAttributeTypeDto()
    {
      return fAttributeDefinitionFormDto.AttributeDefinitionTypeDto;
    }

    private IAttributeBase CreateAttribute(
      IAttributeBase originalAttribute,
      AttributeDefinitionTypeDto attributeTypeDto,
      IAttributeGroup group,
      IAttributeFormInfoValuesDto newAttributeValues)
    {
      // An original attribute (the copy case) is copied with the new type. Otherwise a fresh
      // attribute is created in the selected group. Either way, the form values are applied
      // afterwards.
      var newAttribute = originalAttribute != null
        ? CreateAttributeByOriginalAttribute(attributeTypeDto, originalAttribute)
        : CreateAttributeByGroup(attributeTypeDto, group);

      UpdateAttribute(newAttribute, newAttributeValues);
      return newAttribute;
    }

    /// <summary>
    /// Uses the session overload when the form was opened with a session, and the plain overload
    /// otherwise.
    /// </summary>
    private IAttributeBase CreateAttributeByOriginalAttribute(
      AttributeDefinitionTypeDto attributeTypeDto,
      IAttributeBase originalAttribute)
    {
      if (fContextSession != null)
      {
        return AttributeService.CopyAttribute(attributeTypeDto, originalAttribute, fContextSession);
      }

      return AttributeService.CopyAttribute(attributeTypeDto, originalAttribute);
    }

    private IAttributeBase CreateAttributeByGroup(
      AttributeDefinitionTypeDto attributeTypeDto,
      IAttributeGroup group)
    {
      if (fContextSession != null)
      {
        return AttributeService.CreateNewAttribute(attributeTypeDto, group, fContextSession);
      }

      return AttributeService.CreateNewAttribute(attributeTypeDto, group);
    }

    private void EditAttribute()
    {
      var originalcursor = Cursor.Current;

      try
      {
        Cursor.Current = Cursors.WaitCursor;
        var newAttributeValues = GetAttributeValuesFromForm();

        if (newAttributeValues == null)
        {
          return;
        }

        var attributeTypeDto = GetAttributeTypeDto();
        // The edit can return a different object from the one passed in, because a type change
        // creates a new attribute, so the DTO is reassigned.
        fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute = EditAttribute(fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute, attributeTypeDto, newAttributeValues);
        // Only a validated attribute gets OK and closes the dialog. With None the form stays open
        // showing its error markers.
        fAttributeDefinitionForm.SetDialogResult((ValidateAttribute(fAttributeDefinitionFormDto.AttributeDefinitionTypeDto.Attribute) ? DialogResult.OK : DialogResult.None));

        if (fAttributeDefinitionForm.DialogResult == DialogResult.OK)
        {
          fAttributeDefinitionForm.Close();
        }
      }
      catch (Exception ex)
      {
        // Null is passed so an error during editing never removes the existing attribute.
        ShowError(ex.Message, null);
      }
      finally
      {
        Cursor.Current = originalcursor;
      }
    }

    /// <summary>
    /// The form values go onto the current attribute before the type change, so the retype step
    /// works from the updated attribute. Attributes not in use may be rebuilt with a new type,
    /// while in-use attributes only get limited changes.
    /// </summary>
    private IAttributeBase EditAttribute(
      IAttributeBase attribute,
      AttributeDefinitionTypeDto attributeTypeDto,
      IAttributeFormInfoValuesDto newAttributeValues)
    {
      UpdateAttribute(attribute, newAttributeValues);
      return !attribute.InUse ? UpdateAttributeType(attribute, attributeTypeDto) : UpdateAttributeTypeInUse(attribute, attributeTypeDto);
    }

    private bool ValidateAttribute(IAttributeBase attribute)
    {
      // Errors are cleared, then Name is checked through the information controller, where an
      // empty result means valid. The subtype is checked again only for the take-over value type,
      // and the && skips that check when Name already fails.
      DXErrorProvider errorProvider = fAttributeDefinitionForm.GetDxErrorProvider();
      errorProvider.ClearErrors();
      return InformationController.ValidateProperties(attribute, "Name", errorProvider).IsNullOrEmpty()
             && (!DefinitionTypeController.IsTakeoverValueType() || IsAttributeSubtypeValid());
    }

    private void ShowError(
      string message,
      IAttributeBase attribute)
    {
      // Shows the message, removes the given attribute if there is one, and keeps the dialog open
      // by setting None.
      FormDialog.ShowErrorDialog(message);

      if (attribute != null)
      {
        attribute.Remove();
      }

      fAttributeDefinitionForm.SetDialogResult(DialogResult.None);
    }

    private IAttributeBase UpdateAttributeTypeInUse(IAttributeBase attributeBase, AttributeDefinitionTypeDto attributeDefinitionTypeDto)
    {
      // Only take-over library attributes whose type the type service allows to change are
      // altered. Every other attribute comes back unchanged.
      if (!(attributeBase is IAttributeTakeOverLibrary libAttribute) ||
       !AttributeTypeService.AttributeTypeCanBeChanged(libAttribute, AttributeMutation.Edit))
      {
        return attributeBase;
      }

      // The helper turns the type DTO's enum value into an int before the service assigns the
      // library type. The subtypes then come from the active controller.
      AttributeService.AssignTakeOverLibraryType(libAttribute,
        TypeDtoHelper.SetEnumAttributeValueToInt(attributeDefinitionTypeDto));
      AttributeService.SetSubtypes(fActiveController.SubtypeDto, libAttribute); 
      // Counter attributes also take the filter string from the subtype DTO.
      if(libAttribute is IAttributeCount counter)
      {
        counter.FilterString = attributeDefinitionTypeDto.SubtypeDto.FilterString;
      }

      return libAttribute;
    }

    /// <summary>
    /// Hands the attribute and the chosen type to the service. The service's result becomes the
    /// edited attribute.
    /// </summary>
    private IAttributeBase UpdateAttributeType(IAttributeBase attribute, AttributeDefinitionTypeDto attributeTypeDto)
    {
      if (fContextSession != null)
      {
        return AttributeService.CreateAttributeOfType(attribute, attributeTypeDto, fContextSession);
      }

      return AttributeService.CreateAttributeOfType(attribute, attributeTypeDto);
    }

    private void UpdateAttribute(IAttributeBase attribute, IAttributeFormInfoValuesDto newAttributeValues)
    {
      // Only the concrete AttributeBase class is updated. Other IAttributeBase implementations are
      // left as they are.
      if (!(attribute is AttributeBase libAttribute))
      {
        return;
      }

      libAttribute.Name = newAttributeValues.Name;
      libAttribute.CadFieldName = newAttributeValues.CadFieldName;
      libAttribute.Enabled = newAttributeValues.Enabled;
      // The form's GroupName is stored in Group.
      libAttribute.Group = newAttributeValues.GroupName;
      libAttribute.ReadOnly = newAttributeValues.ReadOnly;
      libAttribute.Description = newAttributeValues.Description;
      libAttribute.Expression = newAttributeValues.Expression;
    }
  }
}
