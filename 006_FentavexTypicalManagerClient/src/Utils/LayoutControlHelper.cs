/*
 * Turns customization of a DevExpress layout control on or off. It also sets, recursively, whether
 * each item shows in the customization form.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;

    internal static class LayoutControlHelper
    {
        internal static void SetAllowCustomizeLayoutControl(this LayoutControl control, bool allowCustomize)
        {
            // A null control does nothing, so the extension can be called on fields that are not
            // yet set.
            if (control != null)
            {
                control.AllowCustomization = allowCustomize;
                SetAllowCustomizeLayoutControl(control.Items, allowCustomize);
            }
        }

        private static void SetAllowCustomizeLayoutControl(BaseItemCollection itemCollection, bool allowCustomize)
        {
            foreach (BaseLayoutItem baseItem in itemCollection)
            {
                baseItem.ShowInCustomizationForm = allowCustomize;

                // Descends only into LayoutGroup items, so items nested at any depth inside groups
                // get the same flag.
                if (baseItem is LayoutGroup group)
                {
                    SetAllowCustomizeLayoutControl(group.Items, allowCustomize);
                }
            }
        }
    }
}
