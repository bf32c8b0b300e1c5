/*
 * Wraps the user control for choosing an attribute's main type. It adds the control to the given
 * table panel at cell (1,1) and re-raises the control's main-type change event as its own. All of
 * its interface members are explicit and delegate to that control, so AddAttributeDefinitionTypeUC
 * must run before any of them. Before that call the control field is still null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JetBrains.Annotations;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public sealed class AttributeDefinitionTypeController : AttributeDefinitionBaseController, IAttributeDefinitionTypeController
    {
        private IAttributeDefinitionTypeUC fAttributeDefinitionTypeUC;

        public AttributeDefinitionTypeController()
        {
        }

        public event AttributeMainTypeChangedEventHandler AttributeMainTypeHasChanged;

        void IAttributeDefinitionTypeController.AddAttributeDefinitionTypeUC([NotNull] IFentavexTablePanel baseTablePanel, AttributeMainType attributeMainType)
        {
            // Each call builds a new control and subscribes to it. A control from an earlier call
            // keeps its own subscription.
            fAttributeDefinitionTypeUC = UserControlBuilder.BuildAttributeDefinitionTypeUC();
            fAttributeDefinitionTypeUC.SetType(attributeMainType);
            baseTablePanel.AddControl(fAttributeDefinitionTypeUC);
            baseTablePanel.SetCell(fAttributeDefinitionTypeUC, 1, 1);
            SetEvents();
        }

        private void SetEvents()
        {
            // The original sender and arguments are passed on unchanged. Having no subscribers is
            // allowed because of the null-conditional invoke.
            fAttributeDefinitionTypeUC.AttributeMainTypeHasChanged += (sender, e) => { AttributeMainTypeHasChanged?.Invoke(sender, e); };
        }

        void IAttributeDefinitionTypeController.RemoveNotAttributeRelationItems()
        {
            fAttributeDefinitionTypeUC.RemoveNotAttributeRelationItems();
        }

        AttributeMainType IAttributeDefinitionTypeController.GetSelectedType()
        {
            return fAttributeDefinitionTypeUC.GetSelectedType();
        }

        bool IAttributeDefinitionTypeController.IsTakeoverValueType()
        {
            return IsTakeoverValueType();
        }

        void IAttributeDefinitionTypeController.Disable()
        {
            fAttributeDefinitionTypeUC.Disable();
        }


        void IAttributeDefinitionTypeController.DisableAttributeTypes([NotNull] IEnumerable<AttributeMainType> disabledTypes)
        {
            fAttributeDefinitionTypeUC.DisableAttributeTypes(disabledTypes);
        }

        private bool IsTakeoverValueType()
        {
            AttributeMainType attributeMainType = fAttributeDefinitionTypeUC.GetSelectedType();

            // Returns true for every main type except Alarm, Counter, SoftwareFeature and Link.
            return attributeMainType != AttributeMainType.Alarm
               && attributeMainType != AttributeMainType.Counter
               && attributeMainType != AttributeMainType.SoftwareFeature
               && attributeMainType != AttributeMainType.Link;
        }
    }
}
