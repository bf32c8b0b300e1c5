using System.Collections;
using System.Reflection;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Services
{
    public static partial class RootProviderLocator
    {
        /// <summary>
        /// Carries a change of the root to every derived copy; the root sets its own field afterwards.
        /// </summary>
        public static void ChangeValue(IRootDerived root, string fieldName, object newValue, string propertyName) => RootDerivedProvider.SetProperty(root, fieldName, newValue, propertyName);

        /// <summary>
        /// Writes the field on the root and its derived copies without change notification on the root.
        /// </summary>
        public static void ForceCommit(IRootDerived root, string fieldName, object newValue)
        {
            SetField(root, fieldName, newValue);
            RootDerivedProvider.SetProperty(root, fieldName, newValue, null);
        }

        public static void SetRootPropertyValue(IRootDerived root, string fieldName, object newValue, string propertyName)
        {
            SetField(root, fieldName, newValue);
            RootDerivedProvider.SetProperty(root, fieldName, newValue, propertyName);
        }

        /// <summary>
        /// A root that derived items use keeps its value; otherwise the field behind the property takes the new one.
        /// </summary>
        public static void ThrowIfInUse(IRootDerived root, string displayProperty, object newValue, string propertyName)
        {
            if (RootDerivedProvider.AreDerivedItemsPresent(root)) throw new TechnicalException(BusinessLayer.BusinessObjects.ExceptionMessages.ChangeNotAllowed(propertyName));
            SetField(root, propertyName, newValue);
        }

        public static T GetRoot<T>(T item) where T : class, IRootDerived => RootDerivedProvider.GetRoot(item);

        public static IList GetDerivedCollection(IRootDerived root) => RootDerivedProvider.GetAllDerived(root);

        public static IList GetDerivedAttributes(IRootDerived root) => RootDerivedProvider.GetAllDerived(root);

        public static void UnlinkDerived(IRootDerived owner, string ownerProperty, IRootDerived target) => RootDerivedProvider.DeleteInDerived(owner, ownerProperty, target, null);

        private static void SetField(object item, string name, object value)
        {
            for (var type = item.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    ?? type.GetField("f" + name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field == null) continue;
                field.SetValue(item, value);
                return;
            }
        }
    }
}
