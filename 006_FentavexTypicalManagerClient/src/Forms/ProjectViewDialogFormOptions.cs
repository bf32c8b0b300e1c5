/*
 * Flags choosing which ProjectViewDialogForm buttons appear; each defaults to false.
 */
namespace Fentavex.TypicalManager.Client.Forms;

public class ProjectViewDialogFormOptions
{
    public ProjectViewDialogFormOptions()
    {
    }

    public bool ShowIgnore { get; set; }

    public bool ShowReload { get; set; }

    public bool ShowCancel { get; set; }
}
