/*
 * Runs the user dialogs around a module's value set: unlinking it, activating or deactivating it,
 * and switching an attribute between value-list values and value-set values when its value
 * changes. Each decision is asked through the form dialog controller. The change is then applied
 * through GlobalUnitOfWork, and activation and deactivation commit all pending work. A shared
 * instance is created on the first read of Instance, and the public constructor still allows other
 * instances.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using static Fentavex.TypicalManager.Common.UI.Common.DevExpressSupport.ControlUtils;
using Localizer = Fentavex.TypicalManager.Client.Properties.Resources;
using StringResources = App.ResourceKeys;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class ValueSetHelper : IValueSetHelper
    {
        private static IValueSetHelper fInstance;

        public ValueSetHelper()
        {
        }

        public static IValueSetHelper Instance => fInstance ?? (fInstance = new ValueSetHelper());

        /// <summary>
        /// The controller is fetched again on every use rather than kept in a field.
        /// </summary>
        private IFormDialogController FormDialog => GetFormDialogController<FormDialogController>();

        /// <summary>
        /// Returns false when there is no value set or the user cancels, and true once the unlink
        /// has run. A new module is unlinked at once, without asking and without persisting values.
        /// </summary>
        public bool UnlinkValueSetFromModule(IModuleBase moduleBase)
        {
            if (moduleBase.ValueSet == null)
            {
                return false;
            }

            if (moduleBase.IsNew)
            {
                GlobalUnitOfWork.LinkFactory.UnLink(moduleBase.ValueSet, moduleBase,
                                                    GetLinkOptionValueSetModuleBase(false));

                return true;
            }

            // The progress form is shown only while attribute relations are checked, and it is
            // closed before the question appears.
            GetDialogProgressController().ShowForm();

            var canPersistValuesTakeALongTime = CanPersistValuesTakeALongTime(moduleBase);

            GetDialogProgressController().CloseForm();

            var questionMessage =
                    canPersistValuesTakeALongTime
                            ? Localizer.GetString(nameof(StringResources.Question_StoreAttributeValuesWhenRemoveValueSetCanTakeLongTime))
                            : Localizer.GetString(nameof(StringResources.Question_StoreAttributeValuesWhenRemoveValueSet));

            // Yes unlinks and keeps the values in the value attributes, No unlinks without keeping
            // them, and Cancel aborts.
            var result = FormDialog.ShowQuestionYesNoCancelDialog(questionMessage);

            if (result == DialogResult.Cancel)
            {
                return false;
            }

            GetDialogProgressController().ShowForm(WaitAction.Persisting);

            try
            {
                GlobalUnitOfWork.LinkFactory.UnLink(moduleBase.ValueSet, moduleBase,
                                                    GetLinkOptionValueSetModuleBase(result == DialogResult.Yes));

                return true;
            }
            finally
            {
                // Runs in finally, so the progress form closes even when UnLink throws.
                GetDialogProgressController().CloseForm();
            }
        }

        /// <summary>
        /// True when any attribute relation ends at this module, that is when one of its attributes takes its value
        /// from a relation.
        /// </summary>
        private static bool CanPersistValuesTakeALongTime(IModuleBase module) =>
                module.Attributes.Any(attribute => attribute.AttributeRelation != null);

        private static LinkOptionValueSetModuleBase GetLinkOptionValueSetModuleBase(bool persistValues) => new LinkOptionValueSetModuleBase
        {
            PersistValuesInValueAttributes = persistValues
        };

        /// <summary>
        /// Null input returns true. An attribute owned by an IValueSetAttribute returns false, as
        /// does a non-key attribute whose relation has no source; neither case asks anything.
        /// Otherwise the result is true only when the user declines the offered switch.
        /// </summary>
        public bool OnValueSetAttributeValueChanged(IAttributeBase attribute)
        {
            if (attribute == null)
            {
                return true;
            }

            if (attribute.GetOwner() is IValueSetAttribute)
            {
                return false;
            }

            if (!attribute.IsValueSetKeyAttribute && attribute.AttributeRelation != null &&
                attribute.AttributeRelation.SourceAttribute == null)
            {
                return false;
            }

            // When the attribute is the value attribute of its relation value and that relation
            // has a source, the source attribute is examined and changed instead.
            var changedAttribute = GetChangedAttribute(attribute);

            switch (changedAttribute.ValueSetType)
            {
                // If the attribute has no value from a value list and the current value set type is UseValueList,
                // a question must be asked as to whether the value set type should be changed so that the value from
                // the value set can be used.
                case AttributeValueSetType.UseValueList when !changedAttribute.HasValueSetValue():
                    // The owner is cast to IModuleBase. An owner of another type reaches
                    // CreateValueSetQuestion as null, and that method throws
                    // NotSupportedException.
                    if (FormDialog.ShowQuestionDialog(CreateValueSetQuestion(changedAttribute.GetOwner() as IModuleBase, nameof(StringResources.Question_ActivatingValueSetOnKeyChange))) !=
                        DialogResult.Yes)
                    {
                        return true;
                    }

                    changedAttribute.SetValueSetKey(true);

                    return false;

                // If the attribute has a value from a value set and the current value set type is UseValueSet,
                // a question must be asked as to whether the value set type should be changed back to a value list.
                case AttributeValueSetType.UseValueSet when changedAttribute.HasValueSetValue():
                    if (FormDialog.ShowQuestionDialog(CreateValueSetQuestion(changedAttribute.GetOwner() as IModuleBase, nameof(StringResources.Question_DisablingValueSet))) !=
                        DialogResult.Yes)
                    {
                        return true;
                    }

                    changedAttribute.SetValueSetKey(false);

                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True only when the attribute is non-null, has a value-set value and is set to
        /// UseValueSet.
        /// </summary>
        public bool HasValueFromValueSet(IAttributeBase instanceAttribute) =>
                (instanceAttribute != null) && instanceAttribute.HasValueSetValue() &&
                (instanceAttribute.ValueSetType == AttributeValueSetType.UseValueSet);

        public void ActivateValueSet(IModuleBase module)
        {
            if (FormDialog.ShowQuestionDialog(CreateValueSetQuestion(module, nameof(StringResources.Question_ActivateValueSet))) != DialogResult.Yes)
            {
                return;
            }

            // CommitAll runs only after a Yes answer, and the flag change is committed together
            // with any other pending work.
            module.HasActiveValueSet = true;
            GlobalUnitOfWork.CommitAll();
        }

        public void DeactivateValueSet(IModuleBase module)
        {
            if (FormDialog.ShowQuestionDialog(CreateValueSetQuestion(module, nameof(StringResources.Question_DisablingValueSet))) != DialogResult.Yes)
            {
                return;
            }

            module.HasActiveValueSet = false;
            GlobalUnitOfWork.CommitAll();
        }

        private IAttributeBase GetChangedAttribute(IAttributeBase attribute) =>
                (attribute.AttributeRelationValue?.ValueAttribute != attribute) ||
                (attribute.AttributeRelationValue.SourceAttribute == null)
                        ? attribute
                        : attribute.AttributeRelationValue.SourceAttribute;

        /// <summary>
        /// A product is matched first and named by its Id. Any other module is named by its Name.
        /// Null throws NotSupportedException with a null message. Both cases read ValueSet.Name, so
        /// the owner must have a value set.
        /// </summary>
        private static string CreateValueSetQuestion(IModuleBase attributeOwner, string question)
        {
            switch (attributeOwner)
            {
                case IProduct product:
                    return StringId.Format(question, product.ValueSet.Name, "product", product.Id);
                case IModuleBase moduleBase:
                    return StringId.Format(question, moduleBase.ValueSet.Name, "module", moduleBase.Name);
                default:
                    throw new NotSupportedException(attributeOwner?.GetType().Name);
            }
        }
    }
}
