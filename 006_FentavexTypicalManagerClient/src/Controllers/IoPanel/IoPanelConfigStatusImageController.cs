/*
 * Turns configuration-status results for I/O panel tree nodes into status icons and tooltips. The
 * interface's CalculateStatuses shows a cancellable progress dialog and collects the product
 * wrappers behind the given nodes, skipping AreaInXmlList ones. It clears the service cache,
 * stores the service's statuses keyed by product global id, and then drops the cached images.
 * GetImage and GetToolTip read that stored dictionary. They turn a node's global id and expanded
 * state into one ConfigResultStatus, then into an image type string (for Area or Device nodes
 * only) or a text resource. Resolved images are cached by that string until the next calculation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Fentavex.TypicalManager.Client.Controllers.Io;

namespace Fentavex.TypicalManager.Client.Controllers.IoPanel
{
    internal class IoPanelConfigStatusImageController : BaseController, IIoPanelConfigStatusImageController
    {
        /// <summary>
        /// Resolved lazily through the IoPanelConfigStatusService property, so the service is only
        /// looked up when first needed.
        /// </summary>
        private IIoPanelConfigStatusService fIoPanelConfigStatusService;
        /// <summary>
        /// Keyed by product global id and replaced whole by SetProductConfigStatuses. While it is
        /// empty, nothing has been calculated: GetImage yields the minus icon and GetToolTip yields
        /// null.
        /// </summary>
        private Dictionary<Guid, IoPanelConfigCalcDto> fProductConfigStatuses = new();
        /// <summary>
        /// Keyed by the image status string, including the empty string for "no status". It is
        /// replaced after each calculation so icons are resolved again against the new statuses.
        /// </summary>
        private Dictionary<string, Image> fCachedStatusImages = new();

        public IoPanelConfigStatusImageController() : base(GuiView.IoPanel)
        {
        }

        private IIoPanelConfigStatusService IoPanelConfigStatusService => fIoPanelConfigStatusService ??
                                                                          (fIoPanelConfigStatusService =
                                                                              ServiceLocator.Resolve<IIoPanelConfigStatusService>());

        private bool HasConfigStatuses => fProductConfigStatuses.Count > 0;

        internal void SetProductConfigStatuses(Dictionary<Guid, IoPanelConfigCalcDto> statuses)
        {
            // Keeps the given dictionary reference as the lookup source. It must not be null,
            // because HasConfigStatuses reads its Count.
            fProductConfigStatuses = statuses;
        }

        private void ClearCachedStatusImages()
        {
            fCachedStatusImages = new Dictionary<string, Image>();
        }

        /// <summary>
        /// The progress form is shown first so CancelRefreshOperation is wired while the
        /// calculation runs. The image cache is cleared only after the new statuses are stored. The
        /// finally block closes the form even when the calculation throws or is cancelled.
        /// </summary>
        void IIoPanelConfigStatusImageController.CalculateStatuses(IList<TreeListNode> nodes)
        {
            try
            {
                DialogProgress.ShowFormWithCancel(WaitAction.IoPanel_CalculatingStatuses,
                    CancelRefreshOperation);
                CalculateStatuses(nodes);
                ClearCachedStatusImages();
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        Image IIoPanelConfigStatusImageController.GetImage(IIoPanelProductWrapper wrapper, bool isNodeExpanded)
        {
            // The cell value is one of three things: the empty string when no statuses exist, the
            // AreaInXmlList name as a marker, or the product's global id as a string.
            var cellString = GetConfigColumnCellValue(wrapper) as string;
            return GetConfigStatusIcon(cellString, isNodeExpanded);
        }

        private object GetConfigColumnCellValue(IIoPanelProductWrapper wrapper)
        {
            if (!HasConfigStatuses)
            {
                return string.Empty;
            }

            // AreaInXmlList wrappers return their enum name instead of an id; GetConfigStatusIcon
            // recognises it and returns no image at all. A null StructureGlobalId becomes the
            // empty string, which ends in the minus icon.
            return wrapper.GuiPresentationType == GuiPresentationType.AreaInXmlList
                ? GuiPresentationType.AreaInXmlList.ToString()
                : wrapper.StructureGlobalId?.ToString() ?? string.Empty;
        }

        private Image GetConfigStatusIcon(string cellString, bool isExpanded)
        {
            if (cellString == GuiPresentationType.AreaInXmlList.ToString())
            {
                return null;
            }

            return GetProductConfigStatusImage(cellString, isExpanded);
        }

        private void CancelRefreshOperation(object sender, EventArgs e)
        {
            // The service's progress is cancelled first; then the event status tells the progress
            // dialog that a cancel was requested. The handler expects the event args to be
            // CancelStatusEventArgs.
            IoPanelConfigStatusService.ProcessingProgress.CancelAction();
            e.As<CancelStatusEventArgs>().Status = CancelStatus.CancelActionIsRequested;
        }

        private void CalculateStatuses(IList<TreeListNode> nodes)
        {
            // AreaInXmlList entries are left out of the calculation, matching GetConfigStatusIcon,
            // which never shows an icon for them.
            var data = GetNodeDataForCalculation(nodes)
                .Where(x => x.GuiPresentationType != GuiPresentationType.AreaInXmlList)
                .ToList();
            // The service cache is cleared before the new calculation so the returned statuses
            // reflect the current data.
            IoPanelConfigStatusService.ClearProductConfigurationCache();
            var statuses = IoPanelConfigStatusService.CalculateProductConfigurationStatuses(data);
            SetProductConfigStatuses(statuses);
        }

        private List<IIoPanelProductWrapper> GetNodeDataForCalculation(IList<TreeListNode> nodes)
        {
            var result = new List<IIoPanelProductWrapper>();
            foreach (var node in nodes)
            {
                // The data record is looked up through the node's own tree list; records that are
                // not IIoPanelProductWrapper are skipped.
                var record = node.TreeList.GetDataRecordByNode(node);
                if (record is IIoPanelProductWrapper dto)
                {
                    result.Add(dto);
                }
            }

            return result;
        }

        private Image GetProductConfigStatusImage(string cellValue, bool nodeIsExpanded)
        {
            var status = GetImageStatus(cellValue, nodeIsExpanded);
            return GetProductConfigStatusImage(status);
        }

        private Image GetProductConfigStatusImage(string status)
        {
            // On a cache miss, an empty status maps to the minus icon. Any other status is looked
            // up by display string through the image service, falling back to the minus icon when
            // none is found. For example, "Io" is resolved once and then reused until
            // ClearCachedStatusImages runs.
            if (!fCachedStatusImages.ContainsKey(status))
            {
                if (status.IsNullOrEmpty())
                {
                    fCachedStatusImages.Add(status, Resources.minus_black_16);
                }
                else
                {
                    var image = ServiceLocator.Resolve<IImageService>().GetImageByTypeDisplayString(status);
                    fCachedStatusImages.Add(status, image ?? Resources.minus_black_16);
                }
            }

            return fCachedStatusImages[status];
        }

        /// <summary>
        /// The result is empty when the id is empty, is not a Guid, or has no calculated status. An
        /// empty result becomes the minus icon.
        /// </summary>
        internal string GetImageStatus(string productGlobalId, bool nodeIsExpanded)
        {
            if (productGlobalId.IsNullOrEmpty() || !Guid.TryParse(productGlobalId, out Guid globalId) ||
                !fProductConfigStatuses.TryGetValue(globalId, out var config))
            {
                return string.Empty;
            }

            return GetImageStatus(config, nodeIsExpanded);
        }

        /// <summary>
        /// The product id string serves as the tooltip object, so the same id keeps the same
        /// tooltip identity while the text follows the node's expanded state.
        /// </summary>
        public ToolTipControlInfo GetToolTip(string productGlobalId, bool isNodeExpanded)
        {
            if (!HasConfigStatuses)
            {
                return null;
            }

            return new ToolTipControlInfo(productGlobalId, GetToolTipText(productGlobalId, isNodeExpanded));
        }

        private string GetToolTipText(string productGlobalId, bool nodeIsExpanded)
        {
            // Uses the same lookup as GetImageStatus. Products without a status, and statuses of
            // NoResult through the default branch, both show the NoProduct text.
            if (productGlobalId.IsNullOrEmpty() || !Guid.TryParse(productGlobalId, out Guid globalId) ||
                !fProductConfigStatuses.TryGetValue(globalId, out var config))
            {
                return $"{Strings.Row_Status_Tool_Tip_Text_NoProduct}";
            }

            switch (GetConfigStatus(config, nodeIsExpanded))
            {
                case ConfigResultStatus.Valid:
                    return $"{Strings.Row_Status_Tool_Tip_Text_Configuration_Valid}";
                case ConfigResultStatus.Invalid:
                    return $"{Strings.Row_Status_Tool_Tip_Text_Configuration_Invalid}";
                case ConfigResultStatus.InvalidChild:
                    return $"{Strings.Row_Status_Tool_Tip_Text_Child_Configuration_Invalid}";
                default:
                    return $"{Strings.Row_Status_Tool_Tip_Text_NoProduct}";
            }
        }

        /// <summary>
        /// Only Area and Device products get an image type string. Any other presentation type, or
        /// an unexpected status, returns empty and so shows the minus icon. For example, a
        /// collapsed Device whose own config is valid but has an invalid child maps to "Project
        /// product baseOrangeOpen".
        /// </summary>
        private string GetImageStatus(IoPanelConfigCalcDto configCalc, bool nodeIsExpanded)
        {
            var status = GetConfigStatus(configCalc, nodeIsExpanded);
            if (configCalc.GuiPresentationType == GuiPresentationType.Area)
            {
                switch (status)
                {
                    case ConfigResultStatus.Valid:
                        return "IOWarningOK";
                    case ConfigResultStatus.Invalid:
                        return "IOWarningFilled";
                    case ConfigResultStatus.InvalidChild:
                        return "IOWarningOpen";
                    case ConfigResultStatus.NoResult:
                        return "Io";
                    default:
                        return string.Empty;
                }
            }

            if (configCalc.GuiPresentationType == GuiPresentationType.Device)
            {
                switch (status)
                {
                    case ConfigResultStatus.Valid:
                        return "Project product baseGreen";
                    case ConfigResultStatus.Invalid:
                        return "Project product baseOrange";
                    case ConfigResultStatus.InvalidChild:
                        return "Project product baseOrangeOpen";
                    case ConfigResultStatus.NoResult:
                        return "Project product base";
                    default:
                        return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// An explicitly invalid own configuration wins in every case. An expanded node shows only
        /// its own state: null gives NoResult and true gives Valid. A collapsed node also
        /// summarises its children through AllChildrenHaveValidConfig. Own true with all children
        /// valid gives Valid; own null with all children valid gives NoResult; true or null with
        /// any child not valid gives InvalidChild. These checks cover every combination of the
        /// nullable flag, so the last return acts only as a default.
        /// </summary>
        private ConfigResultStatus GetConfigStatus(IoPanelConfigCalcDto configCalc, bool nodeIsExpanded)
        {
            if (ConfigInvalid(configCalc))
            {
                return ConfigResultStatus.Invalid;
            }

            if (nodeIsExpanded && NoConfig(configCalc))
            {
                return ConfigResultStatus.NoResult;
            }

            if (nodeIsExpanded && ConfigValid(configCalc))
            {
                return ConfigResultStatus.Valid;
            }

            if (!nodeIsExpanded && NoConfig(configCalc) && configCalc.AllChildrenHaveValidConfig)
            {
                return ConfigResultStatus.NoResult;
            }

            if (!nodeIsExpanded && ConfigValid(configCalc) && configCalc.AllChildrenHaveValidConfig)
            {
                return ConfigResultStatus.Valid;
            }

            if (!nodeIsExpanded && ConfigValid(configCalc) && !configCalc.AllChildrenHaveValidConfig)
            {
                return ConfigResultStatus.InvalidChild;
            }

            if (!nodeIsExpanded && NoConfig(configCalc) && !configCalc.AllChildrenHaveValidConfig)
            {
                return ConfigResultStatus.InvalidChild;
            }

            return ConfigResultStatus.NoResult;
        }

        /// <summary>
        /// HasValidConfig is a nullable bool: false, true and null are read as invalid, valid and
        /// "no configuration" by these three helpers.
        /// </summary>
        private bool ConfigInvalid(IoPanelConfigCalcDto dto)
        {
            return dto.HasValidConfig == false;
        }

        private bool ConfigValid(IoPanelConfigCalcDto dto)
        {
            return dto.HasValidConfig == true;
        }

        private bool NoConfig(IoPanelConfigCalcDto dto)
        {
            return dto.HasValidConfig == null;
        }

        /// <summary>
        /// Internal result of GetConfigStatus, shared by the image and tooltip mappings.
        /// </summary>
        private enum ConfigResultStatus
        {
            Valid,
            Invalid,
            InvalidChild,
            NoResult
        }
    }
}
