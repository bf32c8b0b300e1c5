/*
 * Options panel on EditableBaseUC whose designer layout shows only a "Typical drawings path" group
 * with a button editor. Saving returns success without storing any value, and the panel always
 * reports itself as modified.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Ninject;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.UserControls
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class SystemOptionsEPlanUC : EditableBaseUC
    {
        public SystemOptionsEPlanUC()
        {
            // Creates the child controls and sets their layout, as defined in the designer
            // partial.
            InitializeComponent();
        }

        protected override bool DoSaveModifications()
        {
            return true;
        }

        protected override bool GetIsModified()
        {
            return true;
        }
    }
}
