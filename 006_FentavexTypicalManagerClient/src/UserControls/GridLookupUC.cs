namespace Fentavex.TypicalManager.Client.UserControls
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;

    /// <summary>
    /// The grid that a look-up editor drops down: the given columns over the given rows.
    /// </summary>
    public class GridLookupUC : BaseGridUC, IGridLookUpUC
    {
        public GridLookupUC(List<GridField> displayFields)
            : this(displayFields, null)
        {
        }

        public GridLookupUC(List<GridField> displayFields, object dataSource)
            : base(GuiView.Select)
        {
            GridController.Configure(dataSource, displayFields);
        }

        public object DataSource => GridControl.DataSource;
    }
}
