/*
 * Factory for the client's forms: each method returns one form through its interface, covering a
 * login form, selection and list dialogs, attribute definition and relation forms, electrical
 * location generation, module creation, import and file dialogs. Callers pass the data a form
 * needs at build time, such as collections, grid fields, permissions or a TmForms value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Client.Controllers.Import;
using Fentavex.TypicalManager.Client.Controllers.InformationListBoxForm;

namespace Fentavex.TypicalManager.Client.Interfaces
{
	public interface IFormBuilder
	{
		/// <summary>
		/// Named BuilderLoginForm, unlike the Build prefix of its siblings.
		/// </summary>
		ILoginForm BuilderLoginForm(LoginSettings loginSettings, string applicationStatus);

		ILinkProductItemToLabelsForm BuildLinkProductItemToLabelsForm(TmForms tmForm);
		ISelectArticleForm BuildSelectArticleForm(IBindingList collection, IArticle selectedArticle, int count, List<GridField> gridFields);
		ICollectionValidateForm BuildCollectionValidateForm(TmForms tmForm);
		INewSelectionListForm BuildNewSelectionListForm(IAttributeLookUpService attributeLookUpService);
		IManageSelectionListsForm BuildManageSelectionListsForm();
		/// <summary>
		/// BuildAttributeDefinitionForm and BuildAttributeRelationForm both return
		/// IAttributeDefinitionForm; the relation variant takes only a comment string.
		/// </summary>
		IAttributeDefinitionForm BuildAttributeDefinitionForm(AttributeMutation attributeMutation);
		IAttributeDefinitionForm BuildAttributeRelationForm(string comment);
		IAttributeGroupsForm BuildAttributeGroupsForm();
		IAllowedValuesPopupForm BuildAllowedValuesPopupForm(bool canSelectItems);
		IAttributeValueLoopForm BuildAttributeValueLoopForm();
		/// <summary>
		/// Takes an owner Form plus manufacturer, selection and mode strings and a flag for
		/// multiple Cogineer typical groups.
		/// </summary>
		IGenerateElectricalLocationForm BuildGenerateElectricalLocationForm(Form owner, string manufacturer, string selectedSelection, string selectedMode, bool hasProjectMultipleCogineerTypicalGroups);
		ICogineerSettingsForm BuildCogineerSettingsForm();
		ICreateModulesForm BuildCreateModulesForm(IEnumerable<IValueSet> valueSets, IEnumerable<ITemplateTypeBase> templateTypes, IEnumerable<ITypicalBase> typicals, ModulePermission modulePermission, Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>> documentLocations);
		IGeneralListForm BuildGeneralListForm(string formHeader, string description, IEnumerable<string> listBoxContent);
		IInformationListBoxForm BuildInformationListBoxForm(string formCaption, string headerText, IEnumerable<string> items);
		ISelectValueSetValueForm BuildSelectValueSetValueForm();
		/// <summary>
		/// The last four methods use a Create prefix instead of Build.
		/// </summary>
		IImportForm CreateImportForm(TmForms tmForms);
		IFileToApplicationForm CreateFileToApplicationForm(TmForms tmForm);
		IOpenFileDialogForm CreateOpenFileDialog();
		IProjectViewDialogForm CreateProjectViewDialogForm();

	}
}
