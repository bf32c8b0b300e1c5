/*
 * Gates the product-configuration columns of a tree list behind a one-time calculation. Until
 * TryCalculate succeeds and sets IsCalculated, status methods return the "Project product base"
 * key, value getters return null or an empty string, and the setter and editor hooks do nothing.
 * After that, each request goes to a lazily resolved project configuration helper, which maps a
 * column's field name to an attribute of the product. Cell editors are built once per attribute
 * global id and cached. Building an editor also subscribes weakly to the attribute's
 * PropertyChanged so the tree list's focused node is redrawn when the attribute changes.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.Helpers.ProductConfiguration
{
    internal class ConfigurationStructureHelper : IConfigurationStructureHelper
    {
        /// <summary>
        /// Editor cache keyed by attribute global id; entries are only added here, so every later
        /// cell of the same attribute reuses the first editor built for it.
        /// </summary>
        private readonly Dictionary<Guid, RepositoryItem> fRepositoryItems = new Dictionary<Guid, RepositoryItem>();

        /// <summary>
        /// Holds the attribute change handlers so the weak subscriptions stay alive with this helper.
        /// </summary>
        private readonly List<EventHandler<PropertyChangedEventArgs>> fAttributeHandlers = new List<EventHandler<PropertyChangedEventArgs>>();
        private IProjectConfigurationHelper fHelper;
        private IProjectService fProjectService;

        /// <summary>
        /// Resolved through ServiceLocator on first access and kept afterwards, so the lookup
        /// happens at most once per helper.
        /// </summary>
        public IProjectConfigurationHelper ProjectConfigurationHelper => fHelper
            ?? (fHelper = ServiceLocator.Resolve<IProjectConfigurationHelper>());

        private IProjectService ProjectService =>
            fProjectService ?? (fProjectService = ServiceLocator.Resolve<IProjectService>());

        /// <summary>
        /// Set to true only by a successful TryCalculate; every getter and setter below checks it
        /// first.
        /// </summary>
        public bool IsCalculated { get; set; }

        /// <summary>
        /// Subscribes to progress updates so each step title appears in the dialog. The dialog is
        /// closed in the finally block even if the calculation throws. IsCalculated is left
        /// unchanged when the calculation returns false.
        /// </summary>
        void IConfigurationStructureHelper.TryCalculate()
        {
            var progressController = ProjectService.ProcessingProgress;
            progressController.OnUpdate += OnProgressUpdate;

            try
            {
                // CancelCalculate is passed as the cancel callback, so the dialog's cancel button
                // reaches the project service.
                DialogProgressController.Instance.ShowFormWithCancel(WaitAction.UpdateProductConfiguration, CancelCalculate);

                if (ProjectService.CalculateProjectProductConfiguration())
                {
                    IsCalculated = true;
                }
            }
            finally
            {
                DialogProgressController.Instance.CloseForm();
            }
        }

        /// <summary>
        /// Status text is derived from the image key. Before calculation, for example, the key
        /// "Project product base" becomes "No Product".
        /// </summary>
        public string GetConfigurationStatus(IProductStructureBase productStructureBase)
        {
            return ImageKeyToUserStringMapper(GetConfigurationStatusImageKey(productStructureBase));
        }

        /// <summary>
        /// Create a user-understandable text for the messagebox.
        /// </summary>
        private string ImageKeyToUserStringMapper(string imageKey)
        {
            // Two key families, product base keys and IO keys, map onto the same three texts; any
            // other key throws TechnicalException.
            switch (imageKey)
            {
                case "Project product base":
                case "Io":
                    return "No Product";
                case "Project product baseGreen":
                case "IOWarningOK":
                    return "Valid";
                case "Project product baseOrange":
                case "IOWarningFilled":
                    return "Invalid";
                default:
                    throw new TechnicalException($"Not handled image key type: {imageKey}");
            }
        }

        public string GetConfigurationStatusImageKey(IProductStructureBase productStructureBase, IFentavexTreeListNode node = null)
        {
            if (!IsCalculated)
            {
                return "Project product base";
            }

            return ProjectConfigurationHelper.GetProductConfigurationValidationImageKey(node, productStructureBase);
        }

        public string GetConfigurationStatusPanelImageKey(IPanel panel, IFentavexTreeListNode node = null)
        {
            if (!IsCalculated)
            {
                return "Project product base";
            }

            return ProjectConfigurationHelper.GetPanelValidationImageKey(node, panel);
        }

        /// <summary>
        /// Returns null in three cases: before calculation, when no attribute matches the column,
        /// or when the attribute is not selected.
        /// </summary>
        public object GetConfigurationAttributeCellValue(string dataFieldName, IProductStructureBase product)
        {
            if (!IsCalculated)
            {
                return null;
            }

            var attribute = ProjectConfigurationHelper.GetAttributeByConfigurationColumn(product, dataFieldName);
            if (attribute == null || !attribute.Selected)
            {
                return null;
            }

            return attribute.ValueAsObject;
        }

        public string GetConfigurationAttributeDisplayValue(IProductStructureBase product, string dataField, object value)
        {
            if (!IsCalculated)
            {
                return String.Empty;
            }

            return ProjectConfigurationHelper.GetCustomDisplayStringForConfigurationColumn(product, dataField, value);
        }


        /// <summary>
        /// Unlike the getter, this does not check Selected, so a value is written even to an
        /// unselected attribute.
        /// </summary>
        public void SetAttributeConfigurationCellValue(object value, string dataFieldName, IProductStructureBase product)
        {
            if (!IsCalculated)
            {
                return;
            }

            var attribute = ProjectConfigurationHelper.GetAttributeByConfigurationColumn(product, dataFieldName);
            if (attribute == null)
            {
                return;
            }

            attribute.ValueAsObject = value;
        }

        /// <summary>
        /// If no attribute matches the column, e.RepositoryItem is left as it came, and the tree
        /// list uses its default editor.
        /// </summary>
        public void SetAttributeCellEditor(IBaseDBTreeListUC baseDbTreeListUC, IProductStructureBase productStructureBase, GetCustomNodeCellEditEventArgs e)
        {
            if (!IsCalculated)
            {
                return;
            }

            var attribute = ProjectConfigurationHelper.GetAttributeByConfigurationColumn(productStructureBase, e.Column.FieldName);
            if (attribute == null)
            {
                return;
            }

            var key = attribute.GetGlobalId();
            if (fRepositoryItems.TryGetValue(key, out var repository))
            {
                e.RepositoryItem = repository;
            }
            else
            {
                SetNewAttributeCellEditor(baseDbTreeListUC, attribute, key, e);
            }
        }

        public void ToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!IsCalculated)
            {
                return;
            }

            ProjectConfigurationHelper.ToolTipControllerGetActiveObjectInfo(sender, e);
        }
        private void OnProgressUpdate(object sender, Interface.BusinessLayer.Service.Dto.GuiActionProgress e)
        {
            DialogProgressController.Instance.SetText(e.RunningActionTitle);
        }

        /// <summary>
        /// The cancel request goes to the project service. The status AfterAction tells the caller
        /// that the cancel takes effect later, once the calculation stops.
        /// </summary>
        private void CancelCalculate(object sender, EventArgs e)
        {
            ProjectService.CancelCalculation();
            // Inform the cancel source that the action will not happen directly, but it happens later.
            if (e is CancelStatusEventArgs args)
            {
                args.Status = CancelStatus.AfterAction;
            }
        }

        /// <summary>
        /// Columns whose field name starts with "Configuration::" pass false to
        /// GetGridFieldForAttribute; all others use its default. When no grid field results,
        /// nothing is cached, so the next request tries again.
        /// </summary>
        private void SetNewAttributeCellEditor(IBaseDBTreeListUC baseDbTreeListUC, IAttributeBase attribute, Guid key, GetCustomNodeCellEditEventArgs e)
        {
            var attributeGridFieldHelper = new AttributeGridFieldHelper(attribute);
            var gridField = e.Column.FieldName.StartsWith("Configuration::")
                ? attributeGridFieldHelper.GetGridFieldForAttribute(false)
                : attributeGridFieldHelper.GetGridFieldForAttribute();

            if (gridField != null)
            {
                var repository = baseDbTreeListUC.TreeController.GetRepositoryItemFromGridFieldDisplayFieldType(gridField);
                // A select attribute shown with a check edit gets its caption from the helper's
                // postfix, and its glyph is placed on the near side.
                if (attribute is IAttributeSelect selectAttribute)
                {
                    if (repository is RepositoryItemFentavexCheckEdit checkEdit)
                    {
                        checkEdit.Caption = ProjectConfigurationHelper.AttributeCellValuePostFix(attribute);
                        checkEdit.GlyphAlignment = HorzAlignment.Near;
                    }
                }

                fRepositoryItems.Add(key, repository);
                e.RepositoryItem = repository;

                // The handler ignores sender and arguments; it only refreshes the focused node of
                // the tree list that requested this editor.
                EventHandler<PropertyChangedEventArgs> handler = (s, arg) =>
                {
                    Attribute_PropertyChanged(baseDbTreeListUC);
                };
                fAttributeHandlers.Add(handler);
                WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(attribute, nameof(INotifyPropertyChanged.PropertyChanged), handler);
            }
        }

        /// <summary>
        /// Only the focused record is refreshed, not the whole tree, with false passed as
        /// RefreshNode's second argument.
        /// </summary>
        private void Attribute_PropertyChanged(IBaseDBTreeListUC baseDbTreeListUC)
        {
            var focusedNode = baseDbTreeListUC.GetFocusedRecord();
            baseDbTreeListUC.RefreshNode(focusedNode, false);
        }
    }
}
