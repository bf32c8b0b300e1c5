/*
 * Shows a modal dialog with the attribute monitor reader's message, but only when these messages
 * are enabled in configuration and not suppressed on this presenter. The constructor resolves the
 * configuration and the reader from the service locator. HasMessage combines the local suppression
 * flag, the configuration switch and the reader's own flag. ShowForm checks HasMessage first, then
 * closes the progress dialog and shows the message in a form owned by the main form.
 */
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.Client.Helpers
{
    public partial class AttributeMonitorPresenter : IAttributeMonitorPresenter
    {
        private readonly IConfigurationSettingSystem fConfiguration;

        public AttributeMonitorPresenter()
        {
            fConfiguration = ServiceLocator.Resolve<IConfigurationSettingSystem>();
            fMonitorReader = ServiceLocator.Resolve<IAttributeMonitorReader>();
        }

        public void ShowForm()
        {
            if (!HasMessage)
            {
                return;
            }

            string exceptionMessage = fMonitorReader.GetMessage();

            // Closes the progress dialog before the modal message dialog opens.
            DialogProgressController.Instance.CloseForm();

            // The using block disposes the form once ShowDialog returns.
            using (var form = ServiceLocator.Resolve<IFormBuilder>().BuildAttributeValueLoopForm())
            {
                form.Owner = TmClientApplicationController.GetInstance().FormController.MainForm;
                form.SetLoopMessage(exceptionMessage);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Set by SuppressCircularMessage and cleared by InciteCircularMessage. While it is true,
        /// HasMessage returns false whatever the reader holds.
        /// </summary>
        private bool fSuppressCircularMessage = false;

        public bool HasMessage
        {
            get
            {
                if (fSuppressCircularMessage || !fConfiguration.EnableCircularReferenceMessages)
                {
                    return false;
                }
                return fMonitorReader.HasMessage;
            }
        }

        public void SuppressCircularMessage()
        {
            fSuppressCircularMessage = true;
        }

        public void InciteCircularMessage()
        {
            fSuppressCircularMessage = false;
        }
    }
}
