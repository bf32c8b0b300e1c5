/*
 * Provides one factory entry point for the client's dialogs and forms, so callers that depend only
 * on IFormBuilder get the concrete form behind its interface. Most methods forward their arguments
 * unchanged to a constructor. The create-modules and import forms also need a setup call on the
 * new instance before it is returned. Methods declared with the IFormBuilder prefix can only be
 * reached through that interface. The plain public ones can also be called on a FormBuilder
 * itself.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Forms.AttributeDefinition;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.Services;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.Import;
using Fentavex.TypicalManager.Client.Controllers.InformationListBoxForm;

namespace Fentavex.TypicalManager.Client.Builders
{
    public sealed class FormBuilder : IFormBuilder
    {
        ILinkProductItemToLabelsForm IFormBuilder.BuildLinkProductItemToLabelsForm(TmForms tmForm)
        {
            return new LinkProductItemToLabelsForm(tmForm);
        }

        ICollectionValidateForm IFormBuilder.BuildCollectionValidateForm(TmForms tmForm)
        {
            return new CollectionValidateForm(tmForm);
        }

        /// <summary>
        /// The collection, selected article, count and grid field list are handed to the form as
        /// they are, so any checks on them happen inside SelectArticleForm.
        /// </summary>
        ISelectArticleForm IFormBuilder.BuildSelectArticleForm(IBindingList collection, IArticle selectedArticle,
            int count, List<GridField> gridFields)
        {
            return new SelectArticleForm(collection, selectedArticle, count, gridFields);
        }

        INewSelectionListForm IFormBuilder.BuildNewSelectionListForm(IAttributeLookUpService attributeLookUpService)
        {
            return new NewSelectionListForm(attributeLookUpService);
        }

        IManageSelectionListsForm IFormBuilder.BuildManageSelectionListsForm()
        {
            return new ManageSelectionListsForm();
        }

        IAttributeDefinitionForm IFormBuilder.BuildAttributeDefinitionForm(AttributeMutation attributeMutation)
        {
            return new AttributeDefinitionForm(attributeMutation);
        }

        /// <summary>
        /// The relation form is the same AttributeDefinitionForm type as the definition form. It is
        /// chosen by the constructor overload that takes a comment string instead of an
        /// AttributeMutation.
        /// </summary>
        IAttributeDefinitionForm IFormBuilder.BuildAttributeRelationForm(string comment)
        {
            return new AttributeDefinitionForm(comment);
        }

        IAttributeGroupsForm IFormBuilder.BuildAttributeGroupsForm()
        {
            return new AttributeGroupsForm();
        }

        IAllowedValuesPopupForm IFormBuilder.BuildAllowedValuesPopupForm(bool canSelectItems)
        {
            return new AllowedValuesPopupForm(canSelectItems);
        }
        IAttributeValueLoopForm IFormBuilder.BuildAttributeValueLoopForm()
        {
            return new AttributeValueLoopForm();
        }

        /// <summary>
        /// Every argument, including the owner form, goes straight to the constructor, and a new
        /// form is created on each call.
        /// </summary>
        IGenerateElectricalLocationForm IFormBuilder.BuildGenerateElectricalLocationForm(Form owner, string manufacturer, string selectedSelection, 
            string selectedMode, bool hasProjectMultipleCogineerTypicalGroups)
            => new GenerateElectricalLocationForm(owner, manufacturer, selectedSelection, selectedMode, hasProjectMultipleCogineerTypicalGroups);
        
        ICogineerSettingsForm IFormBuilder.BuildCogineerSettingsForm()
        {
            return new CogineerSettingsForm();
        }

        /// <summary>
        /// The method is named BuilderLoginForm, not BuildLoginForm, and callers through the
        /// interface must use that name.
        /// </summary>
        ILoginForm IFormBuilder.BuilderLoginForm(LoginSettings loginSettings, string applicationStatus)
        {
            return new LoginForm(loginSettings, applicationStatus);
        }

        ICreateModulesForm IFormBuilder.BuildCreateModulesForm(IEnumerable<IValueSet> valueSets, 
            IEnumerable<ITemplateTypeBase> templateTypes, IEnumerable<ITypicalBase> typicals, ModulePermission modulePermission,
            Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>> documentLocations)
        {
            // The form is built with no arguments, and its data arrives through Initialize
            // afterwards. Returning it before that call would give callers a form with no value
            // sets, template types, typicals, permission or document locations.
            var createModulesForm = new CreateModulesForm();
            createModulesForm.Initialize(valueSets, templateTypes, typicals, modulePermission, documentLocations);

            return createModulesForm;
        }
        IInformationListBoxForm IFormBuilder.BuildInformationListBoxForm(string formCaption, string headerText, IEnumerable<string> items)
        {
            return new InformationListBoxForm(formCaption, headerText, items);
        }

        /// <summary>
        /// The project view dialog and the select-value-set form need no input, so each call
        /// returns a new default instance.
        /// </summary>
        IProjectViewDialogForm IFormBuilder.CreateProjectViewDialogForm() => new ProjectViewDialogForm();
        public IGeneralListForm BuildGeneralListForm(string formHeader, string description, IEnumerable<string> listBoxContent)
            => new GeneralListForm(formHeader, description, listBoxContent);
        public ISelectValueSetValueForm BuildSelectValueSetValueForm() => new SelectValueSetValueForm();
        /// <summary>
        /// The TmForms value is applied with SetForm after construction rather than through the
        /// constructor, so this order must be kept when the method is changed.
        /// </summary>
        public IImportForm CreateImportForm(TmForms tmForms)
        {
            var importForm = new ImportForm();
            importForm.SetForm(tmForms);
            return importForm;
        }
        public IFileToApplicationForm CreateFileToApplicationForm(TmForms tmForm)
        {
            return new FileToApplicationForm(tmForm);
        }
        /// <summary>
        /// The type is fully qualified to Client.UserControls.Dialog, which ties this call to that
        /// namespace's OpenFileDialogForm.
        /// </summary>
        public IOpenFileDialogForm CreateOpenFileDialog() => new Client.UserControls.Dialog.OpenFileDialogForm();
    }
}
