/*
 * Adds "activate value set" and "deactivate value set" entries to a context menu and carries out
 * the chosen toggle on the selected items. Only the visibility callback reads the selection: it
 * resolves the selection into business objects and stores them in fItems. The enable and execute
 * callbacks ignore their arguments and read fItems, so they rely on visibility having been checked
 * for the current selection. Selected attributes stand for their owning modules, and only modules
 * that have a value set whose active flag differs from the requested state are changed. After the
 * user confirms, each flag is set, activations are announced through ValueSetActivated, and
 * everything is committed once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Translator = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls.ContextMenu
{
    class ToggleValueSetContextMenuExtender : IToggleValueSetContextMenuExtender
    {
        /// <summary>
        /// Raised once for each module switched to active, after its flag is set and before the
        /// commit.
        /// </summary>
        public delegate void OnValueSetActivated(IModuleBase module);
        public event OnValueSetActivated ValueSetActivated;

        private readonly IContextMenuHelper fContextMenuHelper;
        /// <summary>
        /// Holds the selection as last resolved by SetItems; it is cleared or replaced on every
        /// visibility check.
        /// </summary>
        private List<IFentavexBase> fItems;

        public ToggleValueSetContextMenuExtender(IContextMenuHelper contextMenuHelper)
        {
            fItems = new List<IFentavexBase>();
            contextMenuHelper.CannotBeNull(nameof(IContextMenuHelper));

            fContextMenuHelper = contextMenuHelper;
        }

        /// <summary>
        /// Both entries share one visibility rule, so they show or hide together; their enabled
        /// states are opposites and depend on each module's current flag.
        /// </summary>
        public void ExtendUC(IContextMenuUC userControl)
        {
            fContextMenuHelper.AddContextMenuItem(
                userControl,
                Translator.GetString("Caption_ActivateValueSet"),
                ActivateValueSet,
                CanActivateValueSet,
                IsVisible);
            fContextMenuHelper.AddContextMenuItem(
                userControl,
                Translator.GetString("Caption_DeactivateValueSet"),
                DeactivateValueSet,
                CanDeactivateValueSet,
                IsVisible);
        }

        private bool IsVisible(IEnumerable<object> items)
        {
            // The selection is copied to a list once because SetItems enumerates it several times.
            SetItems(items.ToList());
            return IsVisible();
        }

        /// <summary>
        /// The first element decides how the whole selection is read. If it is an IFentavexBase,
        /// every IFentavexBase in the selection is kept and everything else is dropped. Otherwise
        /// the EngineeringWrapper items are used, and the first wrapper's presentation type picks
        /// the product, module or template lookup for all of them.
        /// </summary>
        private void SetItems(IReadOnlyCollection<object> items)
        {
            fItems.Clear();
            if (items.FirstOrDefault() is IFentavexBase)
            {
                fItems = items.OfType<IFentavexBase>().ToList();
                return;
            }
            var engineeringItems = items.OfType<EngineeringWrapper>().ToList();
            if (!engineeringItems.Any())
            {
                return;
            }
            // FirstOrDefault cannot be null here because the Any check above returned early on an
            // empty list.
            if (IsProduct(engineeringItems.FirstOrDefault()))
            {
                var logic = ServiceLocator.Get<IInstanceProductService>();
                foreach (EngineeringWrapper item in engineeringItems)
                {
                    // Wrappers without a product id are skipped rather than looked up.
                    if (item.InstanceProductGlobalId != null)
                    {
                        fItems.Add(logic.GetXpoProduct((System.Guid)item.InstanceProductGlobalId));
                    }
                }
                return;
            }
            var moduleLogic = ServiceLocator.Get<IModuleService>();
            if (IsModule(engineeringItems.FirstOrDefault()))
            {
                foreach (EngineeringWrapper item in engineeringItems)
                {
                    if (item.ModuleGlobalId != null)
                    {
                        fItems.Add(moduleLogic.GetXpoModule((System.Guid)item.ModuleGlobalId));
                    }
                }
            }
            else if (IsTemplate(engineeringItems.FirstOrDefault()))
            {
                foreach (EngineeringWrapper item in engineeringItems)
                {
                    // Unlike the other branches, every wrapper is looked up by TemplateOid with no
                    // null check.
                    fItems.Add(moduleLogic.GetXpoModuleTemplate(item.TemplateOid));
                }
            }
        }

        private bool IsProduct(EngineeringWrapper dto)
        {
            return dto.GuiPresentationType == GuiPresentationType.ProductProject || dto.GuiPresentationType == GuiPresentationType.Product;
        }

        private bool IsModule(object item)
        {
            return item is EngineeringWrapper dto && (dto.GuiPresentationType == GuiPresentationType.Module ||
                dto.GuiPresentationType == GuiPresentationType.ModuleIo || dto.GuiPresentationType == GuiPresentationType.ModuleLogical ||
                dto.GuiPresentationType == GuiPresentationType.ModuleScada || dto.GuiPresentationType == GuiPresentationType.ModuleElectrical ||
                dto.GuiPresentationType == GuiPresentationType.ModuleDocument);
        }

        private bool IsTemplate(object item)
        {
            return item is EngineeringWrapper dto && (dto.GuiPresentationType == GuiPresentationType.TemplateElectrical ||
                dto.GuiPresentationType == GuiPresentationType.TemplateLogical || dto.GuiPresentationType == GuiPresentationType.TemplateScada ||
                dto.GuiPresentationType == GuiPresentationType.TemplateDocument);
        }

        private bool CanActivateValueSet(IEnumerable<object> items)
        {
            return CanToggleValueSet(true);
        }

        private bool CanDeactivateValueSet(IEnumerable<object> items)
        {
            return CanToggleValueSet(false);
        }

        /// <summary>
        /// Activating needs modules that are currently inactive: with activate true this looks for
        /// HasActiveValueSet == false.
        /// </summary>
        private bool CanToggleValueSet(bool activate)
        {
            return GetModuleBasesWithActiveValueSet(!activate).Any();
        }

        /// <summary>
        /// Visible if any item is a module with a value set, or an attribute whose value set type
        /// is Key or Value. An empty selection hides both entries.
        /// </summary>
        private bool IsVisible()
        {
            foreach (IFentavexBase item in fItems)
            {
                if (item is IModuleBase module && module.ValueSet != null)
                {
                    return true;
                }
                if (item is IAttributeBase attribute && 
                    (attribute.ValueSetType == AttributeValueSetType.Key || attribute.ValueSetType == AttributeValueSetType.Value))
                {
                    return true;
                }
            }

            return false;
        }

        private void ActivateValueSet(IEnumerable<object> items)
        {
            ToggleValueSet("Question_ActivateValueSet", true);
        }

        private void DeactivateValueSet(IEnumerable<object> items)
        {
            ToggleValueSet("Question_DisablingValueSet", false);
        }

        private void ToggleValueSet(string messageKey, bool activate)
        {
            if (!fItems.Any())
            {
                return;
            }
            // Recomputed here instead of reusing the enable check, so it reflects the flags as
            // they are when the entry is clicked.
            IList<IModuleBase> modules = GetModuleBasesWithActiveValueSet(!activate);
            if (!modules.Any())
            {
                return;
            }
            // The question only names the first module toggled, in the order of the selection.
            // Cancelling returns before any flag is changed.
            if (FormDialogController.Instance.ShowWarningCancelableDialog(CreateValueSetQuestion(modules.First(), messageKey)) != DialogResult.OK)
            {
                return;
            }
            // Every flag is set in memory first, and a single commit afterwards saves them all
            // together.
            foreach (IModuleBase module in modules) 
            {
                module.HasActiveValueSet = activate;
                if (activate)
                {
                    ValueSetActivated?.Invoke(module);
                }
            }

            ServiceLocator.Get<IDataService>().CommitAll();
        }

        /// <summary>
        /// An attribute contributes its owner only when that owner is a module. Distinct removes
        /// the duplicate when a module and one of its attributes are both selected. Modules without
        /// a value set are then filtered out.
        /// </summary>
        private IEnumerable<IModuleBase> GetModuleBasesWithValueSet()
        {
            List<IModuleBase> modules = new List<IModuleBase>();
            foreach (IFentavexBase item in fItems)
            {
                if (item is IModuleBase module)
                {
                    modules.Add(module);
                    continue;
                }
                if (item is IAttributeBase attribute)
                {
                    modules.AddIfNotNull(attribute.GetOwner() as IModuleBase);
                }
            }
            return modules.Distinct().Where(x => x.ValueSet != null);
        }

        private IList<IModuleBase> GetModuleBasesWithActiveValueSet(bool isValueSetActive)
        {
            return GetModuleBasesWithValueSet().Where(x => x.HasActiveValueSet == isValueSetActive).ToList();
        }

        /// <summary>
        /// Fills the translated question with the value set name, the word "product" or "module",
        /// and the product Id or the module Name. If the item matches none of the cases, the
        /// untranslated question key is passed alone.
        /// </summary>
        private static string CreateValueSetQuestion(IFentavexBase item, string question)
        {
            if (item is IAttributeBase attribute)
            {
                switch (attribute.GetOwner())
                {
                    case IProduct product:
                        return Translator.GetString(question, product.ValueSet.Name, "product", product.Id);
                    case IModuleBase module:
                        return Translator.GetString(question, module.ValueSet.Name, "module", module.Name);
                }
            }
            else if (item is IModuleBase module)
            {
                return Translator.GetString(question, module.ValueSet.Name, "module", module.Name);
            }
            return Translator.GetString(question);
        }
    }
}
