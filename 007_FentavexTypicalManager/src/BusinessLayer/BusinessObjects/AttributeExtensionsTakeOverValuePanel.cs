/*
 * Finds the panel that owns a take-over-panel attribute, starting from the attribute's module as a
 * container. A container that is itself a panel is returned directly. Otherwise it uses the panel
 * of a linked IO, product, electrical or IO module, checked in that order. Failing those, it uses
 * the panel holding the attribute's panel attribute, or repeats the search on the top container,
 * giving null when there is none.
 */
using DevExpress.Xpo;
using Ninject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    static class AttributeExtensionsTakeOverValuePanel {
        internal static IPanel GetPanel(this IAttributeTakeOverPanel attribute)
        {
            return attribute.GetPanel((IAttributeContainer)((IAttributeBase)attribute).Module);
        }

        internal static IPanel GetPanel(this IAttributeTakeOverPanel attribute, IAttributeContainer container)
        {
            if (container is IPanel panel) { return panel; }

            if (container is IModuleBase module)
            {
                // A linked IO whose module IO is null falls through to the later type checks
                // instead of returning null.
                if (module is Fentavex.TypicalManager.Interface.BusinessLayer.Link.ILinkedIO linkedIo)
                {
                    if (linkedIo.ModuleIo != null)
                    {
                        return linkedIo.ModuleIo.Panel;
                    }

                }

                if (module is IProduct product) { return product.Panel; }

                if (module is IModuleElectrical electrical) { return electrical.Panel; }
                if (module is IModuleIo moduleIo) { return moduleIo.Panel; }
            }

            return FindPanelFromSourceOrParent(attribute, container);
        }


        private static IPanel FindPanelFromSourceOrParent(IAttributeTakeOverPanel attribute, IAttributeContainer container)
        {

            // The panel owning the referenced panel attribute takes precedence over climbing the
            // container tree.
            var sourcePanel = attribute.PanelAttribute?.Module as IPanel;
            if (sourcePanel != null)
            {
                return sourcePanel;
            }

            var topContainer = container?.TopAttributeContainer;
            if (topContainer == null) { return null; }
            // The top container goes through the same type checks as the original container.
            var panel = attribute.GetPanel(topContainer);

            return panel;
        }
    }
}
