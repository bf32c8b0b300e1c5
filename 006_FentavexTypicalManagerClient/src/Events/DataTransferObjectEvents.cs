/*
 * Callback given a ViewInfoDto when view info changes; it has no sender parameter.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void OnViewInfoChanged(ViewInfoDto viewInfoDto);
}
