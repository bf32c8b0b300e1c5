/*
 * Fills the subtype area for main types that have no subtype with a single gray informational
 * label. It creates no editors and wires no events.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Client.Interfaces;
using Resource = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public class AttributeDefinitionSubtypeValueController : AttributeDefinitionSubtypeBaseController, IAttributeDefinitionSubtypeValueController
    {
        public AttributeDefinitionSubtypeValueController()
        {
        }

        internal override void CreateLayout([NotNull] IAttributeDefinitionSubtypeUC subtypeUC)
        {
            var label = new LabelControl
            {
                Location = new Point(X_LOCATION_FIRST_ROW, Y_LOCATION_FIRST_ROW),
                Text = Resource.AttributeMainTypeContainsNoSubtype,
                ForeColor = Color.Gray
            };

            subtypeUC.AddControl(label);
        }
    }
}
