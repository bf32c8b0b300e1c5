using System.ComponentModel;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// A modal dialog around the settings control the caller adds.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class CogineerSettingsForm : BaseOKForm, ICogineerSettingsForm
    {
        public override PanelControl ContentPanel => panelControlContent;
    }
}
