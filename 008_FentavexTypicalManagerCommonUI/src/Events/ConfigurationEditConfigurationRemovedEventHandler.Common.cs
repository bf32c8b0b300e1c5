/*
 * Handler signature whose sender is typed as the TokenEdit itself rather than as object.
 */
using DevExpress.XtraEditors;

namespace Fentavex.TypicalManager.Common.UI.Events
{
	public delegate void ConfigurationEditorConfigurationRemovedEventHandler(TokenEdit tokenEdit,
																  ConfigurationEditConfigurationRemovedEventArgs e);
}
