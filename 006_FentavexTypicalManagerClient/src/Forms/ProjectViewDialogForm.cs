/*
 * Shows a modal message asking whether to update the project view, with Reload, Cancel and Ignore
 * buttons switched on individually by ProjectViewDialogFormOptions. Initialize must run after
 * construction, because until then every option reads false and the label keeps its designer text.
 * Cancel and Ignore close the dialog with the matching DialogResult. Reload sets OK only when the
 * project view controller's calculation succeeds, and otherwise leaves the dialog open.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Resource = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Forms;

public partial class ProjectViewDialogForm : BaseModalForm, IFormBase, IProjectViewDialogForm
{
    /// <summary>
    /// Null until Initialize; the Show properties below treat null as false.
    /// </summary>
    private ProjectViewDialogFormOptions? fOptions;
    private IContainer? components;
    #region Designer Code

    private DevExpress.XtraEditors.LabelControl labelText;
    private DevExpress.XtraEditors.LabelControl lableImage;

    #endregion Designer Code

    public ProjectViewDialogForm()
    {
        // Resolved before InitializeComponent; every button in SetButtons is built from this one
        // builder.
        this.ButtonPanelBuilder = ServiceLocator.GetService<IButtonPanelBuilder>();
        this.InitializeComponent();
    }

    private IButtonPanelBuilder ButtonPanelBuilder { get; }

    private bool ShowReload => this.fOptions?.ShowReload ?? false;

    private bool ShowCancel => this.fOptions?.ShowCancel ?? false;

    private bool ShowIgnore => this.fOptions?.ShowIgnore ?? false;

    public void Initialize(ProjectViewDialogFormOptions options)
    {
        this.fOptions = options;

        this.labelText.Text = Resource.Question_UpdateProjectView;
        this.SetButtons();
        this.SetImage();
    }

    /// <summary>
    /// Each enabled option adds its own built panel to Controls, in the order Reload, Cancel,
    /// Ignore; with no option set, no button is added.
    /// </summary>
    private void SetButtons()
    {
        if (this.ShowReload)
        {
            this.Controls.Add(this.ButtonPanelBuilder.WithCustomButton(Resource.ReloadProjectView, this.ReloadProjectViewClicked).Build());
        }

        if (this.ShowCancel)
        {
            this.Controls.Add(this.ButtonPanelBuilder.WithCustomButton(Resource.ButtonCancel, this.CancelClicked).Build());
        }

        if (this.ShowIgnore)
        {
            this.Controls.Add(this.ButtonPanelBuilder.WithCustomButton(Resource.Button_Ignore, this.IgnoreClicked).Build());
        }
    }

    private void SetImage()
    {
        // When Ignore is offered, a warning icon is shown; otherwise the no-access icon is shown.
        this.lableImage.ImageOptions.Image = this.ShowIgnore ? Resources.warning_32 : Resources.no_access_rights_32;
    }

    private void ReloadProjectViewClicked(object sender, EventArgs eventArgs)
    {
        // A failed calculation returns without setting DialogResult, so the dialog stays open for
        // another choice.
        if (!ServiceLocator.GetService<IProjectViewController>().TryCalculate(FormDialogController.Instance))
        {
            return;
        }

        this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void CancelClicked(object sender, EventArgs e)
    {
        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    private void IgnoreClicked(object sender, EventArgs e)
    {
        this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
    }
}
