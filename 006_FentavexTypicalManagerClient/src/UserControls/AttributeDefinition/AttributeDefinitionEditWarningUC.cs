/*
 * Shows a fixed warning icon and a caption saying that editing a global attribute might affect
 * other products, modules or templates.
 */
#region Includes

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

#endregion

namespace Fentavex.TypicalManager.Client.UserControls.AttributeDefinition
{
	public partial class AttributeDefinitionEditWarningUC : System.Windows.Forms.UserControl, IAttributeDefinitionEditWarningUC
	{
		#region Constructor

		public AttributeDefinitionEditWarningUC()
		{
			// Builds the icon and label; the control auto-sizes around them.
			InitializeComponent();
		}

		#endregion
	}
}
