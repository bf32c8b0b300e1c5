/*
 * Hosts the attribute information user control inside a table panel and sits between it and the
 * rest of the client. It forwards the control's expression-button click and the groups
 * controller's form-closed event to its own subscribers. It opens the groups popup and then
 * reloads the group list, runs the expression editor dialog and writes the accepted expression
 * back, and validates three properties of an attribute. Every interface method uses
 * fAttributeDefinitionInformationUC without a null check, so AddAttributeDefinitionInformationUC
 * must run before any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
	/// <summary>
	/// Controller responsible for handle the event triggered from the UserControl 
	/// related to the AttributeDefinition.
	/// </summary>
	public sealed class AttributeDefinitionInformationController : AttributeDefinitionBaseController, IAttributeDefinitionInformationController
	{
		private readonly IAttributeGroupService fAttributeGroupService;
		private readonly IAttributeExpressionEditorController fExpressionEditorController;
		private readonly IAttributeGroupsController fAttributeGroupsController;

		/// <summary>
		/// Assigned only in AddAttributeDefinitionInformationUC and null until then.
		/// </summary>
		private IAttributeDefinitionInformationUC fAttributeDefinitionInformationUC;

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="attributeGroupService"></param>
		/// <param name="editorController"></param>
		/// <param name="attributeGroupsController"></param>
		public AttributeDefinitionInformationController(
			IAttributeGroupService attributeGroupService,
			IAttributeExpressionEditorController editorController,
			IAttributeGroupsController attributeGroupsController)
		{
			fAttributeGroupService = attributeGroupService.ValidateArgument(nameof(attributeGroupService));
			fExpressionEditorController = editorController.ValidateArgument(nameof(editorController));
			fAttributeGroupsController = attributeGroupsController.ValidateArgument(nameof(attributeGroupsController));
		}
		#endregion

		#region Events which should be used by other Controller or Form.

		public event ButtonPressedEventHandler ExpressionEllipsisButtonClicked;
		public event EventHandler OnGroupFormClosed;

		#endregion

		#region Public methods

		void IAttributeDefinitionInformationController.AddAttributeDefinitionInformationUC(IFentavexTablePanel baseTablePanel)
		{
			// The user control is built with the current, sorted group list from
			// GetAllAttributeGroups.
			fAttributeDefinitionInformationUC = UserControlBuilder.BuildAttributeDefinitionInformationUC(GetAllAttributeGroups());
			// Events are wired after the control is built so that the handlers attach to this new
			// instance.
			SetEvents();

			baseTablePanel.AddControl(fAttributeDefinitionInformationUC);
			// Places the control in cell (1, 0) of the panel, after adding it.
			baseTablePanel.SetCell(fAttributeDefinitionInformationUC, 1, 0);
		}
		#endregion

		#region Event Handler

		private void SetEvents()
		{
			fAttributeDefinitionInformationUC.ExpressionEllipsisButtonClicked +=
				AttributeDefinitionInformationUCExpressionEllipsisButtonClicked;
			fAttributeDefinitionInformationUC.GroupsButtonIsClicked +=
				AttributeDefinitionInformationUCGroupsButtonIsClicked;
			fAttributeGroupsController.OnGroupFormClosed += GroupFormClosed;
		}

		private void GroupFormClosed(object sender, EventArgs e)
		{
			// Re-raised with the original sender and arguments, so listeners see the groups
			// controller as the source.
			OnGroupFormClosed?.Invoke(sender, e);
		}

		private void AttributeDefinitionInformationUCExpressionEllipsisButtonClicked(object sender, ButtonPressedEventArgs e)
		{
			// Passes the user control's button event on unchanged, so the button arguments reach
			// this controller's subscribers.
			ExpressionEllipsisButtonClicked?.Invoke(sender, e);
		}

		private void AttributeDefinitionInformationUCGroupsButtonIsClicked(object sender, EventArgs e)
		{
			fAttributeGroupsController.ShowAsPopup();
			// The groups are queried again after the popup call, so the user control lists them as
			// they stand at that point.
			fAttributeDefinitionInformationUC.UpdateAttributeGroups(GetAllAttributeGroups());
		}
		#endregion

		#region Interface Implementation
		IAttributeGroup IAttributeDefinitionInformationController.GetSelectedGroup()
		{
			return fAttributeDefinitionInformationUC.GetSelectedGroup();
		}

		IAttributeFormInfoValuesDto IAttributeDefinitionInformationController.GetAttributeFormInfoValues()
		{
			return fAttributeDefinitionInformationUC.GetAttributeFormInfoValues();
		}

		void IAttributeDefinitionInformationController.ShowExpressionEditor(IAttributeFormInfoValuesDto attributeValuesDto, ILinkedOwner attributeOwner)
		{
			// The using block disposes the editor view on every path, including the early return.
			using (var expressionEditor = fExpressionEditorController.GetExpressionEditorView(attributeValuesDto, attributeOwner))
			{
				// A null view or any dialog result other than OK leaves the expression text
				// unchanged.
				if (expressionEditor == null || expressionEditor.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				fAttributeDefinitionInformationUC.SetButtonEditExpressionText(expressionEditor.ExpressionString);
			}
		}

		Control IAttributeDefinitionInformationController.GetGroupControl()
		{
			return fAttributeDefinitionInformationUC.GetGroupControl();
		}

		void IAttributeDefinitionInformationController.SetFieldValues(IAttributeBase attribute)
		{
			fAttributeDefinitionInformationUC.SetFieldValues(attribute);
		}

		string IAttributeDefinitionInformationController.ValidateProperties(IAttributeBase attribute, string fieldName,
			DXErrorProvider dxErrorProvider)
		{
			// The cast below throws InvalidCastException if the attribute is another
			// IAttributeBase implementation.
			attribute.ValidateArgument(nameof(attribute));
			var attributeImplementation = (AttributeBase)attribute;
			// One ErrorInfo is shared by the three checks, and ValidateProperty clears it before
			// each one.
			var errorInfo = new ErrorInfo();
			// Returns the error texts joined with no separator, or an empty string when all three
			// pass. For example, a failing Name with "A" and a failing Group with "B" give "AB".
			return
				ValidateProperty(attributeImplementation, "Name", fAttributeDefinitionInformationUC.GetAttributeNameControl(),
					errorInfo, dxErrorProvider) +
				ValidateProperty(attributeImplementation, "CadFieldName", fAttributeDefinitionInformationUC.GetAttributeVariableControl(),
					errorInfo, dxErrorProvider) +
				ValidateProperty(attributeImplementation, "Group", fAttributeDefinitionInformationUC.GetGroupControl(), errorInfo,
					dxErrorProvider);
		}


		#endregion

		#region Private methods

		private IEnumerable<IAttributeGroup> GetAllAttributeGroups()
		{
			// The query uses the controller's ContextSession when one is set, and otherwise is
			// created without a session.
			var allAttributeGroups = ContextSession == null
				? fAttributeGroupService.CreateQueryList()
				: fAttributeGroupService.CreateQueryList(ContextSession);
			allAttributeGroups.DisplayableProperties = "Name";
			// Only Name is displayed, and the groups are sorted by Name in ascending order.
			allAttributeGroups.Sorting.Add(new DevExpress.Xpo.SortProperty("Name", DevExpress.Xpo.DB.SortingDirection.Ascending));

			return allAttributeGroups;
		}

		private string ValidateProperty(AttributeBase attributeImplementation, string fieldName, Control control, ErrorInfo errorInfo, DXErrorProvider dxErrorProviderBase)
		{
			// The reset is needed because errorInfo is shared, so a previous field's text would
			// otherwise look like a failure here.
			errorInfo.ErrorText = string.Empty;
			attributeImplementation.GetPropertyError(fieldName, errorInfo);
			if (string.IsNullOrEmpty(errorInfo.ErrorText))
			{ 
				return string.Empty;
			}

			// Marks the given control with a Critical error only when the business object reports
			// one.
			dxErrorProviderBase.SetError(control, errorInfo.ErrorText, ErrorType.Critical);
			return errorInfo.ErrorText;
		}
		#endregion
	}
}
