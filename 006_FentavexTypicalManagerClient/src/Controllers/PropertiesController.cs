/*
 * Provides the shared base for controllers that show entity properties in a grid whose columns
 * come from the subclass. GetPropertiesUC builds the grid on its first call and caches it, so
 * later calls return the same control. ShowWarningDialog, RefreshData and UpdateGridFields all go
 * through the cached PropertiesUC, so they depend on GetPropertiesUC having run first.
 * GetDisplayFields is asked for columns both when the grid is built and again whenever
 * UpdateGridFields runs.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Common.UI;
    using ExceptionHandling = Fentavex.TypicalManager.Common.UI.Argument;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

    internal abstract class PropertiesController<T> : BaseController, IPropertiesController<T>
        where T : IFentavexBase, ISequenceNumber
    {
        protected abstract string Caption { get; }

        #region Constructors

        protected PropertiesController() : base(GuiView.Global)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null until the first GetPropertiesUC call assigns it.
        /// </summary>
        protected IBaseGridUC PropertiesUC { get; set; }

        string IPropertiesController<T>.Caption => Caption;

        /// <summary>
        /// The interface exposes a setter that the class itself keeps private, so only holders of
        /// the interface can change ReadOnly.
        /// </summary>
        bool IPropertiesController<T>.ReadOnly
        {
            get => ReadOnly;
            set => ReadOnly = value;
        }

        /// <summary>
        /// Changing this after the grid exists does not alter the columns already shown; they
        /// change only when UpdateGridFields asks GetDisplayFields again.
        /// </summary>
        protected bool ReadOnly { get; private set; }

        #endregion

        #region IPropertiesController

        IBaseGridUC IPropertiesController<T>.GetPropertiesUC(IContextSession contextSession)
        {
            // Only the first call builds the grid; the contextSession passed on later calls is
            // ignored.
            return PropertiesUC ?? (PropertiesUC = CreatePropertiesUC(contextSession));
        }

        #endregion

        #region Protected Methods

        protected IBaseGridUC CreatePropertiesUC(IContextSession contextSession)
        {
            ExceptionHandling.ThrowIfNull(contextSession, nameof(IContextSession));

            var userControl = UserControlBuilder.BuildBaseGrid();

            userControl.ShowCopyingButton = false;
            userControl.ShowDeletingButton = false;
            userControl.ShowCreateNewButton = false;
            userControl.ShowExportExcelButton = false;

            // The grid is configured with null data, so it starts with no rows until RefreshData
            // reloads it with entities.
            userControl.GridController.Configure(null, GetDisplayFields(contextSession));

            SetTags(userControl);
            SetEvents(userControl, contextSession);

            return userControl;
        }

        protected abstract List<GridField> GetDisplayFields(IContextSession contextSession);

        /// <summary>
        /// Overrides that do not call the base lose the delegates set by SetBaseDelegates.
        /// </summary>
        protected virtual void SetEvents(IBaseGridUC userControl, IContextSession contextSession)
        {
            SetBaseDelegates(userControl);
        }

        #endregion

        #region IPropertiesController

        void IPropertiesController<T>.ShowWarningDialog(string message)
        {
            FormDialog.ShowWarningDialog(PropertiesUC.ParentForm, message);
        }

        void IPropertiesController<T>.RefreshData(IEnumerable<T> entities)
        {
            PropertiesUC.GridController.Reload(entities);
        }

        void IPropertiesController<T>.UpdateGridFields(IContextSession contextSession)
        {
            var displayFields = GetDisplayFields(contextSession);

            // Columns are replaced on the existing view rather than by building a new control.
            PropertiesUC.GridController.UpdateDisplayFields(PropertiesUC.GridView, displayFields);
        }

        #endregion
    }
}
