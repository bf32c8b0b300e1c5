using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The attribute relations of a product: the relation tree above, the relation table (pivot grid) below.
    /// </summary>
    public class AttributeRelationUC : BaseUC
    {
        public AttributeRelationUC()
        {
            TreeList = new BaseDBTreeListUC { Dock = DockStyle.Fill };
            PivotGrid = new AttributeRelationPivotGridUC { Dock = DockStyle.Fill };
            var splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            splitContainer.Panel1.Controls.Add(TreeList);
            splitContainer.Panel2.Controls.Add(PivotGrid);
            Controls.Add(splitContainer);
        }

        public BaseDBTreeListUC TreeList { get; }

        public AttributeRelationPivotGridUC PivotGrid { get; }
    }
}
