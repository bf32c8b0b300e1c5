using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.UserControls.AttributeDefinition
{
	/// <summary>
	/// The panel of an attribute type's own settings; each subtype controller places its controls on it.
	/// </summary>
	public sealed class AttributeDefinitionSubtypeUC : UserControl, IAttributeDefinitionSubtypeUC
	{
		public AttributeDefinitionSubtypeUC()
		{
			Dock = DockStyle.Fill;
		}

		public void AddControl(Control control)
		{
			Controls.Add(control);
		}

		bool IAttributeDefinitionSubtypeUC.IsDisposed() => IsDisposed;
	}
}
