/*
 * Produces DevExpress repository items, that is cell editors, for the IO type, IO signal type and
 * allowed IO signal type cells of a module IO grid. For each one it works out editability and the
 * list of choices from the IModuleIo and asks the injected display field builder for a GridField.
 * The grid controller of the user control hosting the view then turns that field into a repository
 * item. When the view has no such host, the methods return null.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Castle.Core.Internal;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.Io;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;

namespace Fentavex.TypicalManager.Client.Helpers
{
    public sealed class ModuleIoControllerRepositoryItemHelper : IModuleIoControllerRepositoryItemHelper
    {
        private readonly IModuleIoDisplayFieldsBuilder fModuleIoDisplayFieldsBuilder;
        private readonly IGridViewHelper fGridViewHelper;

        public ModuleIoControllerRepositoryItemHelper(IModuleIoDisplayFieldsBuilder moduleIoDisplayFieldsBuilder, 
            IGridViewHelper gridViewHelper)
        {
            // Both dependencies pass through ToXLocalValidationNotNull before being stored; its
            // return values are not used here.
            moduleIoDisplayFieldsBuilder.ToXLocalValidationNotNull("IModuleIoDisplayFieldsBuilder");
            gridViewHelper.ToXLocalValidationNotNull("IGridViewHelper");
            fModuleIoDisplayFieldsBuilder = moduleIoDisplayFieldsBuilder;
            fGridViewHelper = gridViewHelper;
        }

        RepositoryItem IModuleIoControllerRepositoryItemHelper.GetRepositoryItemForIoSignalType(DevExpress.XtraGrid.Views.Grid.GridView gridView,
            IModuleIo moduleIo)
        {
            bool isIoSignalTypeReadOnly = !moduleIo.IsIoSignalTypeEditable;
            IEnumerable<IIoSignalType> iIoSignalTypes = null;

            // Without an IoType the choice list stays null, and the builder receives null.
            if (moduleIo.IoType != null)
            {
                // A spare IO offers every signal type of its IO type; any other IO is limited to
                // its allowed signal types.
                iIoSignalTypes = moduleIo.IsSpare 
                    ? moduleIo.IoType.IoSignalTypes 
                    : moduleIo.AllowedIoSignalTypes;
            }
            
            var gridField = fModuleIoDisplayFieldsBuilder.GetIoSignalTypeGridField(isIoSignalTypeReadOnly, iIoSignalTypes);

            // If the view has no IBaseGridUC host, the null-conditional chain gives null and the
            // naming step below is skipped.
            var repositoryItem = fGridViewHelper.GetGridControlParent(gridView)?.GridController.CreateRepositoryItemFromGridField(gridField);
            if (repositoryItem != null)
            {
                // The item is named after the column it edits.
                repositoryItem.Name = "IoSignalType";
            }

            return repositoryItem;
        }

        IIoSignalTypeRepositoryItem IModuleIoControllerRepositoryItemHelper.BuildIoSignalTypeRepositoryItem(IModuleIo moduleIo,
            RepositoryItem repositoryItem)
        {
            return new IoSignalTypeRepositoryItem(moduleIo, repositoryItem);
        }

        RepositoryItem IModuleIoControllerRepositoryItemHelper.GetRepositoryItemForIoType(DevExpress.XtraGrid.Views.Grid.GridView gridView, IModuleIo moduleIo,
            IEnumerable<IoType> ioTypes, TmFunctions tmFunction)
        {
            // Read-only here follows IsIoTypeEditable.
            bool isIoSignalTypeReadOnly = !moduleIo.IsIoTypeEditable;
            var columnModel = fModuleIoDisplayFieldsBuilder.GetIoTypeGridField(isIoSignalTypeReadOnly, ioTypes, tmFunction);

            var repositoryItem = fGridViewHelper.GetGridControlParent(gridView)?.GridController.CreateRepositoryItemFromGridField(columnModel);
            if (repositoryItem != null)
            {
                repositoryItem.Name = "IoType";
            }

            return repositoryItem;
        }

        RepositoryItem IModuleIoControllerRepositoryItemHelper.GetRepositoryItemForAllowedIoSignalType(DevExpress.XtraGrid.Views.Grid.GridView gridView,
            IModuleIo moduleIo)
        {   
            bool isIoSignalTypeReadOnly = !moduleIo.IsAllowedIoSignalTypeEditable;
            IEnumerable<IIoSignalType> iIoSignalTypes = null;

            if (moduleIo.IoType != null)
            {
                // For a root product the choices are all signal types of the IO type, sorted by
                // Name; otherwise they are the IO's allowed signal types in their given order.
                // Product is dereferenced without a null check.
                iIoSignalTypes = moduleIo.Product.IsRoot ? 
                    moduleIo.IoType.IoSignalTypes.OrderBy(x => x.Name) : 
                    moduleIo.AllowedIoSignalTypes;
            }
            
            var gridField = fModuleIoDisplayFieldsBuilder.GetAllowedIoSignalTypeGridField(isIoSignalTypeReadOnly, iIoSignalTypes);
            // Unlike the two methods above, this item is returned without a Name.
            return fGridViewHelper.GetGridControlParent(gridView)?.GridController.CreateRepositoryItemFromGridField(gridField);
        }
    }
}
