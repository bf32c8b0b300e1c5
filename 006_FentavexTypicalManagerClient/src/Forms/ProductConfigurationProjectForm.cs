/*
 * Project variant of the product configuration form. It hides the inherited bar item
 * barButtonItem1 and replaces the button panel with a single OK button that runs the
 * save-and-close handler.
 */
using System.ComponentModel;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Forms
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public sealed class ProductConfigurationProjectForm : ProductConfigurationForm, IProductConfigurationProjectForm
    {
        #region ProductConfigurationProjectForm()

        public ProductConfigurationProjectForm(IButtonPanelBuilder buttonPanelBuilder, IUserSettingService userSettingService)
            : base(buttonPanelBuilder, userSettingService, TmForms.ProductConfigurationProjectForm)
        {
        }

        #endregion

        #region Methods

        protected override void SetButtons()
        {
            // Never keeps this inherited bar item hidden in every state.
            barButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // OK is wired to the base save-and-close handler, so confirming both saves and closes.
            Controls.Add(ButtonPanelBuilder.WithOkButton(SimpleButtonSaveAndCloseClicked).Build());
        }

        #endregion
    }
}
