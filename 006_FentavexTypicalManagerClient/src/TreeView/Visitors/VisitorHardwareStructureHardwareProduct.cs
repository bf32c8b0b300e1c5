/*
 * Serves a HardwareProduct node in the hardware structure tree: it reads and edits the node's
 * cells and lists its children. Columns whose names start with "Configuration::" go to attributes
 * that the project configuration helper finds. The other columns map to fixed properties, and the
 * Product column links or unlinks a product through the linker service. Children depend on the
 * product's IoModuleLibrary. A station lists the hardware products of its units, and a unit lists
 * the hardware products behind spare module IOs on its channels. The module IO provider and its IO
 * list are fetched lazily on first use and then reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    internal class VisitorHardwareStructureHardwareProduct : IVisitorTreeView<HardwareProduct>
    {
        private readonly IProjectConfigurationHelper fProjectConfigurationHelper;
        private readonly ILinkerService fLinkerService;
        private IModuleIoProvider fIoService;
        private IEnumerable<InstanceModuleIo> fIoModuleIos;

        /// <summary>
        /// Both dependencies go through Guard.ArgumentNotNull before they are stored. The module IO
        /// provider is not injected; it is resolved later from the ServiceLocator.
        /// </summary>
        public VisitorHardwareStructureHardwareProduct([NotNull] IProjectConfigurationHelper projectConfigurationHelper,
            [NotNull] ILinkerService linkService)
        {
            Guard.ArgumentNotNull(projectConfigurationHelper, nameof(IProjectConfigurationHelper));
            Guard.ArgumentNotNull(linkService, nameof(ILinkerService));
            fProjectConfigurationHelper = projectConfigurationHelper;
            fLinkerService = linkService;
        }

        /// <summary>
        /// Resolved on first access and cached in fIoService. The ServiceLocator therefore needs an
        /// IModuleIoProvider registered by the time a unit's children are first requested.
        /// </summary>
        private IModuleIoProvider IoService =>
            fIoService ?? (fIoService = ServiceLocator.GetService<IModuleIoProvider>());

        /// <summary>
        /// GetAllModuleIos runs once and its sequence is cached. The OfType filter is deferred, so
        /// it runs again each time IoModules is enumerated.
        /// </summary>
        private IEnumerable<InstanceModuleIo> IoModules => fIoModuleIos ??
                                                           (fIoModuleIos = IoService.GetAllModuleIos()
                                                               .OfType<InstanceModuleIo>());

        public object GetCellValue(TreeViewTypes type, string dataFieldName, HardwareProduct target)
        {

            // An attribute that exists but is not Selected reads as null, the same as a missing
            // one.
            if (dataFieldName.StartsWith("Configuration::"))
            {
                var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(target,
                    dataFieldName);
                if (attribute == null || !attribute.Selected)
                {
                    return null;
                }

                return attribute.ValueAsObject;
            }

            switch (dataFieldName)
            {
                case "TypeDisp":
                    return "Hardware product";
                case "StructureId":
                    return target.StructureId;
                case "TagId":
                    return target.Tag?.Id;
                // Returns the Product object itself, which is what SetCellValue expects back for
                // this column.
                case "Product":
                    return target.Product;
                case "ProductName":
                    return target.ProductName;
                case "ProductNameExtra":
                    return target.ProductNameExtra;
                case "Panel":
                    return target.Product?.Panel?.Name;
                default:
                    return null;
            }
        }

        public void SetCellValue(TreeViewTypes type, string dataFieldName, HardwareProduct target, object value)
        {
            // Writing, unlike reading, does not check Selected. The value is also assigned to an
            // unselected attribute, while GetCellValue keeps returning null for it.
            if (dataFieldName.StartsWith("Configuration::"))
            {
                var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(target,
                    dataFieldName);
                if (attribute == null)
                {
                    return;
                }

                attribute.ValueAsObject = value;
                return;
            }

            switch (dataFieldName)
            {
                // The as casts turn a value of the wrong type into null, so such a value assigns
                // null instead of throwing.
                case "ProductName":
                    target.ProductName = value as ProductName;
                    break;
                case "ProductNameExtra":
                    target.ProductNameExtra = value as string;
                    break;
                case "TagId":
                    target.Tag.Id = value as string;
                    break;
                case "Product":
                    SetProductIdValue(value, target);
                    break;
                // Columns that can be read but are not listed here, such as StructureId, Panel or
                // TypeDisp, throw on edit, so the grid has to keep them read-only.
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Example: null with a linked product unlinks it, and null with nothing linked does
        /// nothing. A Product with the same DefinitionId as the linked one is ignored. A different
        /// one, or any product when none is linked, is linked to the IoModuleLibrary, not to the
        /// target. Any other value type is ignored.
        /// </summary>
        private void SetProductIdValue([CanBeNull] object value, [NotNull] HardwareProduct target)
        {
            if (value == null && target.BusinessInstanceProduct != null)
            {
                fLinkerService.UnLink(target, target.BusinessInstanceProduct.DataEntity);
                return;
            }

            if (value is Product product)
            {
                if (target.BusinessInstanceProduct == null || (product.DefinitionId !=
                                                               target.BusinessInstanceProduct.Product.DefinitionId))
                    fLinkerService.Link(target.IoModuleLibrary, product);
            }
        }

        public IList GetChildObjects(TreeViewTypes type, HardwareProduct target)
        {
            // A null target or library falls to the default branch. An object that is both a
            // station and a unit takes the station branch, because that branch is tested first.
            switch (target?.IoModuleLibrary)
            {
                case IIoStation station:
                    return station.IoUnitBases.EmptyIfNull().Select(x => x.HardwareProduct).ToList();
                case IIoUnit unit:
                    // Counts only spare module IOs on one of this unit's channels. Of those, only
                    // IOs whose instance product's structure is an IHardwareProduct reach the
                    // list.
                    return IoModules.Where(m => m.IsSpare)
                        .Where(m => unit.IoChannels.Contains(m.IoChannel))
                        .Select(m => m.InstanceProduct.ProductStructureBase).OfType<IHardwareProduct>().ToList();
                default:
                    return new ArrayList();
            }
        }

        /// <summary>
        /// Throws NotSupportedException on every call, so callers cannot use it to look up cell
        /// errors.
        /// </summary>
        public void GetCellError(string dataFieldName, HardwareProduct target, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo errorInfo)

        {
            throw new NotSupportedException();
        }
    }
}
