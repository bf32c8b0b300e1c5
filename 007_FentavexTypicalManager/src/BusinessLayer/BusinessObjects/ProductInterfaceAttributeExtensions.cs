/*
 * Extension methods for selection product interface attributes: they test exclusion, effective
 * selection and editability, push values into an attribute's relation, and find the attribute it
 * inherits from. The inherited-source search tries three places in turn. It first looks at the
 * interface's explicit source interface. For a project or hardware product whose interface has a
 * blank tag it then looks at the project's interfaces, and otherwise it walks up the parent
 * structures. At each step interfaces are matched by Name and Function, and attributes by
 * ProductInterfaceAttributeId. GetRelatedAttributes searches the other way, collecting inheriting
 * attributes in project structures and target interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class ProductInterfaceAttributeExtensions
    {

        /// <summary>
        /// Shared by every call. An attribute is marked here while its value is being written, so a
        /// nested SetAttributeValue for the same attribute returns at once.
        /// </summary>
        private static readonly FentavexBaseLocker fSetValueLocker = new FentavexBaseLocker();
        /// <summary>
        /// Marks an attribute while its inherited source is being searched, so a nested search for
        /// the same attribute returns null instead of recursing.
        /// </summary>
        private static readonly FentavexBaseLocker fGetSourceLocker = new FentavexBaseLocker();

        /// <summary>
        /// An attribute without a relation is never excluded. With a relation, only a relation of
        /// type Constraint excludes it.
        /// </summary>
        internal static bool IsNotExcluded(this ISelectionProductInterfaceAttribute attribute)
        {
            if (attribute.HasRelation)
            {
                return attribute.AttributeRelation.Type != AttributeRelationType.Constraint;
            }

            return true;
        }

        /// <summary>
        /// Uses the same exclusion rule as IsNotExcluded. For an excluded attribute the function is
        /// never called and the result is false; otherwise the function's result is returned.
        /// </summary>
        internal static bool InvokeIfNotExcluded(this ISelectionProductInterfaceAttribute attribute, Func<bool> function)
        {
            ArgumentGuard.CastAs<Func<bool>>(function, "x");
            if (attribute.HasRelation)
            {
                if (attribute.AttributeRelation.Type == AttributeRelationType.Constraint)
                {
                    return false;
                }
            }

            return function();
        }

        /// <summary>
        /// The setter runs only for editable attributes and gets the value unchanged. A
        /// non-editable attribute raises TechnicalException "A05" before the setter is touched.
        /// </summary>
        internal static void SetIfEditable(this ISelectionProductInterfaceAttribute attribute, bool value, Action<bool> setter)
        {
            if (!attribute.IsEditable)
            {
                throw new TechnicalException(
                    "A05",
                    new object[]
                    {
                        "AttributeItself",
                        "CantModifyEditableFlag"
                    }
                );
            }

            setter(value);
        }

        /// <summary>
        /// Writes only to the attribute's relation, so an attribute without a relation is left
        /// unchanged. Nothing happens if the attribute is not effectively selected or a write for
        /// it is already in progress.
        /// </summary>
        internal static void SetAttributeValue(this ISelectionProductInterfaceAttribute attribute, object value)
        {
            if (fSetValueLocker.IsLocked(attribute) || !attribute.IsEffectivelySelected())
            {
                return;
            }

            // Locking before the relation is written makes any nested call for this attribute
            // during the assignment stop at the check above. The finally block releases the lock
            // even if the assignment throws.
            fSetValueLocker.Lock(attribute);
            try
            {
                if (attribute.HasRelation)
                {

                    // Static Equals accepts null on either side and compares boxed values by
                    // value. A boxed 5 equals another boxed 5, so the setter is skipped.
                    if (!Equals(attribute.AttributeRelation.ValueAsObject, value))
                    {
                        attribute.AttributeRelation.ValueAsObject = value;
                    }
                }

            }
            finally
            {
                fSetValueLocker.Unlock(attribute);
            }
        }

        /// <summary>
        /// Returns null when the attribute does not inherit or a search for it is already running,
        /// which breaks cycles between attributes.
        /// </summary>
        internal static ISelectionProductInterfaceAttribute GetInheritedSource(this ISelectionProductInterfaceAttribute attribute)
        {
            if (!attribute.Inherit || fGetSourceLocker.IsLocked(attribute))
            {
                return null;
            }

            try
            {
                fGetSourceLocker.Lock(attribute);

                var source = attribute.SelectionProductInterface.SourceSelectionProductInterface;

                // An explicit source interface decides alone. If the matching attribute there is
                // missing or not effectively selected, the result is null and parents are not
                // searched.
                if (source != null)
                {
                    var result = attribute.SelectionProductInterface.SourceSelectionProductInterface
                        .SelectionProductInterfaceAttributes.FindAttribute(attribute);
                    if (result == null || !result.IsEffectivelySelected())
                    {
                        return null;
                    }

                    return result;
                }

                // With no product, parent is null. IsProjectOrHardwareProduct then gives false,
                // and GetParentStructure on null falls to its default case, so the search returns
                // null.
                var parent = attribute.SelectionProductInterface.Product?.ProductStructureBase;

                if (parent.IsProjectOrHardwareProduct())
                {
                    // A blank tag sends the search to the project. If nothing is found there,
                    // parent structures are not tried.
                    if (StringChecks.IsBlank(attribute.SelectionProductInterface.TagId))
                    {
                        return attribute.FindInheritedSourceInProject();
                    }
                }

                return parent.FindInheritedSourceInParents(attribute);
            }
            finally
            {
                fGetSourceLocker.Unlock(attribute);
            }
        }

        /// <summary>
        /// Its only caller has already checked that this structure is a project or hardware
        /// product, so canCopy is true here. Only selected interfaces and attributes are
        /// considered.
        /// </summary>
        private static ISelectionProductInterfaceAttribute FindInheritedSourceInProject(this ISelectionProductInterfaceAttribute attribute)
        {
            var project = attribute.SelectionProductInterface.Product.GetProject();
            var canCopy = attribute.SelectionProductInterface.Product.ProductStructureBase.IsProjectOrHardwareProduct();
            if (attribute.SelectionProductInterface.GetSelectionProductInterfaces(project).TryFindAttribute(attribute, out var result, canCopy))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Climbs one parent at a time and returns the first match, or null when no parent is left.
        /// canCopy comes from the current child structure, not from the parent being searched.
        /// </summary>
        private static ISelectionProductInterfaceAttribute FindInheritedSourceInParents(this IProductStructureBase structure,
            ISelectionProductInterfaceAttribute attribute)
        {
            while (true)
            {
                var parent = structure.GetParentStructure();
                var canCopy = structure.IsProjectOrHardwareProduct();
                if (parent == null)
                {
                    return null;
                }

                // A parent without a product yields a null list. TryFindAttribute returns false
                // for it and the climb continues.
                var parentInterfaces = parent.Product?.SelectionProductInterfaces.ToList();
                if (parentInterfaces.TryFindAttribute(attribute, out var result, canCopy))
                {
                    return result;
                }

                structure = parent;
            }
        }

        
        /// <summary>
        /// Returns false for a null or empty list. When canCopy is set, unselected interfaces and
        /// attributes are dropped before matching. SingleOrDefault throws if two remaining
        /// interfaces share the same Name and Function.
        /// </summary>
        private static bool TryFindAttribute(this List<ISelectionProductInterface> interfaces, ISelectionProductInterfaceAttribute attribute,
            out ISelectionProductInterfaceAttribute result, bool canCopy)
        {
            result = null;
            if (interfaces == null || !interfaces.Any())
            {
                return false;
            }
            var selectionProductInterface = attribute.SelectionProductInterface;

            if (canCopy)
            {
                interfaces = interfaces.Where(z => z.Selected).ToList();
            }

            var productInterface = interfaces.SingleOrDefault(t => t.Name == selectionProductInterface.Name && t.Function == selectionProductInterface.Function);

            if (productInterface == null)
            {
                return false;
            }
            var attributes = productInterface.SelectionProductInterfaceAttributes.ToList();
            //copy only selected items
            if (canCopy)
            {
                attributes = attributes.Where(t => t.Selected).ToList();
            }

            result = attributes.FindAttribute(attribute);

            return result != null;
        }

        /// <summary>
        /// Unlike TryFindAttribute, this keeps every interface with matching Name and Function, so
        /// several may be returned. It gives false for a null product or when nothing matches.
        /// </summary>
        private static bool TryFindMatchingInterfaces(this IProduct product, ISelectionProductInterfaceAttribute attribute,
            out List<ISelectionProductInterface> interfaces, bool canCopy)
        {
            interfaces = null;

            if (product == null)
            {
                return false;
            }
            //copy only selected items
            var tmpSelectionProductInterfaces = product.SelectionProductInterfaces.ToList();
            if (canCopy)
            {
                tmpSelectionProductInterfaces = tmpSelectionProductInterfaces.Where(t => t.Selected).ToList();
            }

            var selectionProductInterface = attribute.SelectionProductInterface;

            var targetInterfaces = tmpSelectionProductInterfaces.Where(t =>
                t.Name == selectionProductInterface.Name && t.Function == selectionProductInterface.Function).ToList();

            // Elements that survive the Where are non-null, since their Name was read. This check
            // therefore means the list is empty.
            if (targetInterfaces.FirstOrDefault() == null)
            {
                return false;
            }

            interfaces = targetInterfaces;
            return true;
        }

        /// <summary>
        /// Returns the first attribute, in enumeration order, with the same
        /// ProductInterfaceAttributeId. With inheritedOnly it also requires Inherit, so an id match
        /// whose Inherit is false is passed over.
        /// </summary>
        private static ISelectionProductInterfaceAttribute FindAttribute(
            this IEnumerable<ISelectionProductInterfaceAttribute> attributes, ISelectionProductInterfaceAttribute attribute,
            bool inheritedOnly = false)
        {
            ArgumentGuard.CastAs<IEnumerable<ISelectionProductInterfaceAttribute>>(attributes, "attributes");
            var searchItem = ArgumentGuard.CastAs<ISelectionProductInterfaceAttribute>(attribute, "x");

            if (!inheritedOnly)
            {
                return attributes.FirstOrDefault(m => m.ProductInterfaceAttributeId == searchItem.ProductInterfaceAttributeId);
            }

            return attributes.FirstOrDefault(m =>
                m.ProductInterfaceAttributeId == searchItem.ProductInterfaceAttributeId && m.Inherit);
        }

        /// <summary>
        /// A null attribute yields an empty list. Otherwise the result gathers attributes with the
        /// same id that inherit. They come from matching interfaces of every project structure
        /// base, and then from the interface's target interfaces.
        /// </summary>
        internal static IReadOnlyCollection<ISelectionProductInterfaceAttribute>
            GetRelatedAttributes(this ISelectionProductInterfaceAttribute attribute)
        {
            if (attribute == null)
            {
                return new List<ISelectionProductInterfaceAttribute>();
            }

            var product = attribute.SelectionProductInterface.Product;
            var projectProductStructureBases = product.ProductStructureBase.GetProjectStructureBases();
            // Selection filtering depends on the attribute's own structure, not on each project
            // structure searched.
            var canCopy = product.ProductStructureBase.IsProjectOrHardwareProduct();
            var result = new List<ISelectionProductInterfaceAttribute>();
            foreach (var projectProductStructureBase in projectProductStructureBases)
            {

                if (projectProductStructureBase.Product.TryFindMatchingInterfaces(attribute, out var tmpSelectionProductInterfaces, canCopy))
                {
                    foreach (var tmpInterface in tmpSelectionProductInterfaces)
                    {
                        var tmpattributes = tmpInterface.SelectionProductInterfaceAttributes.ToList();

                        //copy only selected items
                        if (canCopy)
                        {
                            tmpattributes = tmpattributes.Where(t => t.Selected).ToList();
                        }

                        var result2 = tmpattributes.FindAttribute(attribute, true);

                        if (result2 != null)
                        {
                            result.Add(result2);
                        }
                    }
                }
            }

            // Target interfaces are searched without any selection filter, even when canCopy is
            // true.
            foreach (var target in attribute.SelectionProductInterface.TargetSelectionProductInterfaces)
            {
                var result2 = target.SelectionProductInterfaceAttributes.FindAttribute(attribute, true);
                if (result2 != null)
                {
                    result.Add(result2);
                }
            }

            return result;
        }

        /// <summary>
        /// A selected attribute on a selected interface is effectively selected. Otherwise it
        /// counts as selected only when the product is a module base that is not a project item.
        /// For example, an unselected attribute on a project item returns false.
        /// </summary>
        internal static bool IsEffectivelySelected(this ISelectionProductInterfaceAttribute attribute)
        {
            if (!attribute.Selected || !attribute.SelectionProductInterface.Selected)
            {
                var module = attribute.SelectionProductInterface?.Product as IModuleBase;
                return module != null && !module.IsProjectItem;
            }

            return true;
        }

        /// <summary>
        /// For instance attributes, an unselected attribute or interface has no inherited source.
        /// Other attributes skip this check and depend only on Inherit and Source.
        /// </summary>
        internal static bool HasInheritedSource(this ISelectionProductInterfaceAttribute attribute)
        {
            if (attribute is IInstanceSelectionProductInterfaceAttribute)
            {
                if (!attribute.Selected ||
                    !attribute.SelectionProductInterface.Selected)
                {
                    return false;
                }
            }

            if (attribute.Inherit)
            {
                return attribute.Source != null;
            }

            return false;
        }
        
        /// <summary>
        /// Project and library products return their Parent, and hardware products return their IO
        /// structure base. Any other structure, or null, returns null, which ends the parent walk.
        /// </summary>
        internal static IProductStructureBase GetParentStructure(this IProductStructureBase structure)
        {
            switch (structure)
            {
                case IProjectProduct projectProduct:
                    return projectProduct.Parent;
                case ILibraryProduct libraryProduct:
                    return libraryProduct.Parent;
                case IHardwareProduct hardwareProduct:
                    return hardwareProduct.GetIOProductStructureBaseOfHardwareProduct();
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null structure matches neither type and returns false.
        /// </summary>
        private static bool IsProjectOrHardwareProduct(this IProductStructureBase structure)
        {
            return structure is IProjectProduct || structure is IHardwareProduct;
        }
    }
}
