/*
 * Generic base for dashboard controllers that create a user control of type T and fill its grid
 * from a data source and fields that subclasses supply. The constructor resolves the dashboard
 * services from the ServiceLocator. BuildForm creates T, applies tags, and wires the base
 * delegates before the subclass's SetDelegates. It then configures the grid and raises the view
 * change, and ReloadData repeats all of it.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    abstract partial class DashboardControllerBase<T> : BaseController<Dashboard> where T : IBaseGridUC
    {
        protected abstract XPCollection<Dashboard> GetDataSource();
        protected abstract List<Common.UI.GridField> GetDisplayFields();
        protected abstract void SetDelegates(T control);

        protected DashboardControllerBase()
        {
            DashboardService = ServiceLocator.Get<IDashboardService>();
            DisplayFieldsBuilder = ServiceLocator.Get<IDashboardDisplayFieldsBuilder>();
            AttributeMonitorPresenter = ServiceLocator.Get<IAttributeMonitorPresenter>();
        }

        protected T DashboardUC { get; private set; }

        protected Dashboard ActiveDashboard { get; set; }

        protected IDashboardDisplayFieldsBuilder DisplayFieldsBuilder { get; }

        protected IAttributeMonitorPresenter AttributeMonitorPresenter { get; }

        protected bool OnlyActiveProjectData
        {
            // A null OnlyActiveProjectData reads as false; both accessors need ActiveDashboard to
            // be non-null.
            get => ActiveDashboard.OnlyActiveProjectData.GetValueOrDefault(false);
            set => ActiveDashboard.OnlyActiveProjectData = value;
        }

        public void BuildForm()
        {
            // Activator.CreateInstance<T> needs a public parameterless constructor on T, and each
            // build replaces DashboardUC with a new instance.
            DashboardUC = Activator.CreateInstance<T>();

            SetTags(DashboardUC);

            base.SetDelegates(DashboardUC);
            // Base delegates are wired first, then the subclass adds its own on the same control.
            SetDelegates(DashboardUC);

            DashboardUC.GridController.Configure(GetDataSource(), GetDisplayFields());

            DoViewChanged(DashboardUC);
        }

        protected internal override void ReloadData()
        {
            BuildForm();
        }

        protected void Form_Activated(object sender, EventArgs e)
        {
            // Closes the progress dialog once the form is activated, for subclasses that attach
            // this to a form's Activated event.
            DialogProgress.CloseForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DashboardUC?.Dispose();
            }
            
            base.Dispose(disposing);
        }
    }
}
