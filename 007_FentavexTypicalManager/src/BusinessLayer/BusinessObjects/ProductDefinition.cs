/*
 * Extension methods that build and resolve display strings for product interface selections, and
 * that read, link and unlink the templates, modules, panels and variables of typical selections.
 * Display texts are built by repeatedly filling one resource format, and FindByDisplayText
 * rebuilds the same texts for every selection of the same interface id across the library tree,
 * then matches the given text against them in three steps from strictest to loosest. The
 * typical-selection helpers dispatch on the electrical, software or document selection interface,
 * and any other implementation raises NotSupportedException. Linking and unlinking go through the
 * shared LinkerService on the ServiceHub context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static partial class SelectionProductInterfaceExtensions
    {
        /// <summary>
        /// Splits the segments of a display text; FindByDisplayText treats a text without it as
        /// unmatchable.
        /// </summary>
        private const char SEPARATOR = '|';

        /// <summary>
        /// Read once when the type is initialised and reused by every display-text build, both as
        /// the format and as a value fed back into it.
        /// </summary>
        private static readonly string fFormat = ResourceStrings.GetMessage(93569);

        /// <summary>
        /// Picks the builder by runtime type and returns null for any other implementation,
        /// including null input.
        /// </summary>
        public static string GetDisplayText(this ISelectionProductInterface selectionProductInterface)
        {
            switch (selectionProductInterface)
            {
                case SelectionProductInterface se:
                {
                    return selectionProductInterface.GetSelectionDisplayText();
                }
                case InstanceSelectionProductInterface isp:
                {
                    return selectionProductInterface.GetInstanceDisplayText();
                }
            }

            return null;
        }

        /// <summary>
        /// Each Format call fills the first placeholder with one segment and passes fFormat as the
        /// second argument, so the result again holds placeholders for the next step; the last call
        /// closes them with Name and Function. The structure id segment is added only for non-root
        /// products, which gives root selections one segment fewer.
        /// </summary>
        private static string GetSelectionDisplayText(this ISelectionProductInterface selectionProductInterface)
        {
            var result = fFormat;

            if (!selectionProductInterface.Product.IsRoot)
            {
                result = string.Format(result, selectionProductInterface.Product.ProductStructureBase.StructureId, fFormat);
            }

            result = string.Format(result, selectionProductInterface.Product.Id, fFormat);
            result = string.Format(result, selectionProductInterface.Name, selectionProductInterface.Function);

            return result;
        }

        /// <summary>
        /// Always starts with the structure id, optionally adds the tag id, then adds the product
        /// id and finishes with Name and Function in the same nesting way as
        /// GetSelectionDisplayText.
        /// </summary>
        private static string GetInstanceDisplayText(this ISelectionProductInterface selectionProductInterface)
        {
            var result = string.Format(fFormat, selectionProductInterface.Product.ProductStructureBase.StructureId, fFormat);
            if (StringChecks.IsBlank(selectionProductInterface.Product.ProductStructureBase.Tag.Id))
            {
                result = string.Format(result, selectionProductInterface.Product.ProductStructureBase.Tag.Id, fFormat);
            }

            result = string.Format(result, selectionProductInterface.Product.Id, fFormat);
            result = string.Format(result, selectionProductInterface.Name, selectionProductInterface.Function);

            return result;
        }

        /// <summary>
        /// Returns null when the text has no separator or nothing matches. Candidates are texts
        /// rebuilt with GetSelectionDisplayText, so instance texts are compared against
        /// selection-style texts. The matchers use SingleOrDefault, so more than one candidate
        /// matching at the same step throws InvalidOperationException instead of choosing one.
        /// </summary>
        public static SelectionProductInterface FindByDisplayText(this ISelectionProductInterface selectionProductInterface, string displayText)
        {
            if (!displayText.Contains(SEPARATOR))
            {
                return null;
            }

            // A null receiver leaves anchors null, and each matcher then returns null through its
            // null-conditional access.
            var anchors = selectionProductInterface != null
                ? GetSelectionProductInterfaces(selectionProductInterface).Select(pi => Tuple.Create(GetSelectionDisplayText(pi), pi)).ToList()
                : null;

            var result = FindExactMatch(anchors, displayText);
            if (result != null)
            {
                return result;
            }

            // Lets a shorter text, such as one missing the leading structure segment, still find
            // the full anchor text that ends with it.
            result = FindSuffixMatch(anchors, displayText);
            if (result != null)
            {
                return result;
            }

            return FindPartialSuffixMatch(anchors, displayText);
        }

        private static SelectionProductInterface FindExactMatch(IEnumerable<Tuple<string, SelectionProductInterface>> anchors, string displayText)
        {
            return anchors?.SingleOrDefault(a => a.Item1 == displayText)?.Item2;
        }

        private static SelectionProductInterface FindSuffixMatch(IEnumerable<Tuple<string, SelectionProductInterface>> anchors, string displayText)
        {
            return anchors?.SingleOrDefault(a => a.Item1.EndsWith(displayText))?.Item2;
        }

        /// <summary>
        /// Drops everything before the first separator and matches the rest as a suffix; for
        /// "A|B|C" the suffix tried is "|B|C". IndexOf cannot be negative here because
        /// FindByDisplayText has already checked that the separator is present.
        /// </summary>
        private static SelectionProductInterface FindPartialSuffixMatch(IEnumerable<Tuple<string, SelectionProductInterface>> anchors, string displayText)
        {
            return anchors?.SingleOrDefault(a => a.Item1.EndsWith(displayText.Substring(displayText.IndexOf(SEPARATOR))))?.Item2;
        }

        /// <summary>
        /// The selections of the same product interface in the whole library structure of the given one.
        /// </summary>
        private static IEnumerable<SelectionProductInterface> GetSelectionProductInterfaces(ISelectionProductInterface selectionProductInterface) =>
            (selectionProductInterface.Product?.ProductStructureBase as LibraryProduct)?.RootProduct.GetSelectionProductInterfaces(selectionProductInterface.ProductInterfaceId) ?? Enumerable.Empty<SelectionProductInterface>();

        /// <summary>
        /// Depth-first walk: the product's own matching selections come before those of each child
        /// subtree, in the order of Children.
        /// </summary>
        private static IEnumerable<SelectionProductInterface> GetSelectionProductInterfaces(this LibraryProduct libraryProduct, Guid productInterfaceId)
        {
            var result = new List<SelectionProductInterface>();
            result.AddRange(libraryProduct.ProductDefinition.SelectionProductInterfaces.Where(sp => sp.ProductInterfaceId == productInterfaceId));
            foreach (var child in libraryProduct.Children)
            {
                result.AddRange(child.GetSelectionProductInterfaces(productInterfaceId));
            }

            return result;
        }

        /// <summary>
        /// Only an owner that is a non-root product gets the fixed catalog message; a root product
        /// or an owner that is not a product falls through to ValidateDelete.
        /// </summary>
        public static string GetDeleteValidationMessage(this ISelectionProductInterface selectionProductInterface)
        {
            if (selectionProductInterface.GetOwner() is IProduct product ? !product.IsRoot : false)
            {
                return MessageCatalog.Lookup(ResourceStrings.GetMessage(39871));
            }

            return selectionProductInterface.ValidateDelete();
        }
    }
    public static class SelectionTypicalExtensions
    {
        private const string EMPTY_VARIABLE_VALUE_EPLAN = "_";

        private static readonly ITypicalValueResolver fTypicalVariableValueProvider = new MasterTypicalVariableValueProvider();

        /// <summary>A deselected typical document keeps no instances in the project.</summary>
        internal static void Clear(SelectionTypicalDocument selectionTypicalDocument)
        {
            // The copy keeps the loop valid if Delete removes entries from the collection being
            // enumerated.
            foreach (var instance in selectionTypicalDocument.InstanceSelectionTypicalDocuments.ToList()) instance.Delete();
        }

        /// <summary>
        /// A selection without a typical yields an empty string rather than null; the image-path
        /// and full-path getters below follow the same rule.
        /// </summary>
        public static string GetTypicalFileName(this ISelectionTypicalBase selectionTypicalBase)
        {
            if (selectionTypicalBase.Typical == null)
            {
                return string.Empty;
            }

            return selectionTypicalBase.Typical.FileName;
        }

        public static string GetTypicalImagePath(this ISelectionTypicalBase selectionTypicalBase)
        {
            if (selectionTypicalBase.Typical == null)
            {
                return string.Empty;
            }

            return selectionTypicalBase.Typical.TypicalImagePath;
        }

        public static string GetTypicalFullPath(this ISelectionTypicalBase selectionTypicalBase)
        {
            if (selectionTypicalBase.Typical == null)
            {
                return string.Empty;
            }

            // Joins the image path, a resource string and the file name as they are, without
            // checking for an empty part.
            return selectionTypicalBase.Typical.TypicalImagePath + ResourceStrings.GetMessage(1002) + selectionTypicalBase.Typical.FileName;
        }

        /// <summary>
        /// Document selections count as having a template when they have any document typical, not
        /// through a single template reference.
        /// </summary>
        public static bool HasTemplate(this ISelectionTypicalBase selectionTypicalBase)
        {
            switch (selectionTypicalBase)
            {
                case ISelectionTypicalElectrical ce:
                {
                    return ce.TemplateElectrical != null;
                }
                case ISelectionTypicalSoftware cs:
                {
                    return cs.TemplateSoftware != null;
                }
                case ISelectionTypicalDocument d:
                {
                    return d.DocumentTypicals.Any();
                }
            }

            throw new NotSupportedException(ExceptionMessages.GetTypeName(selectionTypicalBase.GetType()));
        }

        /// <summary>
        /// The HasTemplate check also throws NotSupportedException for an unsupported type before
        /// the switch is reached.
        /// </summary>
        public static void UnlinkTemplate(this ISelectionTypicalBase selectionTypicalBase)
        {
            if (!selectionTypicalBase.HasTemplate())
            {
                return;
            }

            switch (selectionTypicalBase)
            {
                case ISelectionTypicalElectrical ce:
                {
                    ContextAccessor<ServiceHub>.Instance.LinkerService.UnLink(ce.TemplateElectrical, ce);
                    return;
                }
                case ISelectionTypicalSoftware cs:
                {
                    ContextAccessor<ServiceHub>.Instance.LinkerService.UnLink(cs.TemplateSoftware, cs);
                    return;
                }
                case ISelectionTypicalDocument d:
                {
                    d.UnlinkDocumentTypicals();
                    return;
                }
            }

            throw new NotSupportedException(ExceptionMessages.GetTypeName(selectionTypicalBase.GetType()));
        }

        /// <summary>
        /// The list copy keeps the loop valid if Detach removes the typical from DocumentTypicals.
        /// </summary>
        internal static void UnlinkDocumentTypicals(this ISelectionTypicalDocument selectionTypicalDocument)
        {
            selectionTypicalDocument.DocumentTypicals.Cast<DocumentTypical>().ToList().ForEach(LinkedHelpers.Detach);
        }

        /// <summary>
        /// Three cases in order. When selected and linked to IO, the panel of the module's IO is
        /// linked and the method stops, even if another panel is already set. Otherwise, when
        /// selected, the module's own panel is linked only if the selection has no panel yet. When
        /// deselected, any current panel is unlinked; a selected call where neither case applies
        /// changes nothing.
        /// </summary>
        public static void UpdatePanelLink(this ISelectionTypicalElectrical selectionTypicalElectrical, bool isSelected)
        {
            if (isSelected)
            {
                if (selectionTypicalElectrical.IsLinkedToIo)
                {
                    // Assumes ModuleElectrical and ModuleIo are set whenever IsLinkedToIo is true;
                    // a null there throws NullReferenceException.
                    var panel = selectionTypicalElectrical.ModuleElectrical.ModuleIo.Panel;
                    if (panel != null)
                    {
                        ContextAccessor<ServiceHub>.Instance.LinkerService.Link((ILinkedOwner)panel, (ILinked)selectionTypicalElectrical);
                        return;
                    }
                }
            }

            if (isSelected)
            {
                var panel = selectionTypicalElectrical.ModuleElectrical?.Panel;
                if (panel != null)
                {
                    if (selectionTypicalElectrical.Panel == null)
                    {
                        ContextAccessor<ServiceHub>.Instance.LinkerService.Link((ILinkedOwner)panel, (ILinked)selectionTypicalElectrical);
                        return;
                    }
                }
            }

            if (!isSelected)
            {
                var panel = selectionTypicalElectrical.Panel;
                if (panel != null)
                {
                    ContextAccessor<ServiceHub>.Instance.LinkerService.UnLink((ILinkedOwner)panel, (ILinked)selectionTypicalElectrical);
                }
            }
        }

        /// <summary>
        /// Prefers the module and falls back to the template, so the result is null only when both
        /// are null.
        /// </summary>
        public static IModuleBase GetModule(this ISelectionTypicalBase selectionTypicalBase)
        {
            switch (selectionTypicalBase)
            {
                case ISelectionTypicalElectrical ce:
                {
                    return (IModuleBase)ce.ModuleElectrical ?? ce.TemplateElectrical;
                }
                case ISelectionTypicalSoftware cs:
                {
                    return (IModuleBase)cs.ModuleSoftware ?? cs.TemplateSoftware;
                }
                case ISelectionTypicalDocument d:
                {
                    return (IModuleBase)d.ModuleDocument ?? d.TemplateDocument;
                }
            }

            throw new NotSupportedException(ResourceStrings.GetMessage(16975));
        }

        /// <summary>
        /// Unlike GetModule there is no template fallback, so a selection without a module yields
        /// null.
        /// </summary>
        public static IProduct GetProduct(this ISelectionTypicalBase selectionTypicalBase)
        {
            switch (selectionTypicalBase)
            {
                case ISelectionTypicalElectrical ce:
                {
                    return ((IProductRelatable)ce.ModuleElectrical)?.Product;
                }
                case ISelectionTypicalSoftware cs:
                {
                    return ((IProductRelatable)cs.ModuleSoftware)?.Product;
                }
                case ISelectionTypicalDocument d:
                {
                    return ((IProductRelatable)d.ModuleDocument)?.Product;
                }
            }

            throw new NotSupportedException(ResourceStrings.GetMessage(16975));
        }

        /// <summary>
        /// A name that matches no variable passes null on to the resolver, and the result then
        /// depends on MasterTypicalVariableValueProvider.
        /// </summary>
        public static string GetVariableValue(this ISelectionTypicalBase selectionTypicalBase, string name)
        {
            var typicalVariable = selectionTypicalBase.FindVariable(name);
            return selectionTypicalBase.GetVariableValue(typicalVariable);
        }

        public static string GetVariableValue(this ISelectionTypicalBase selectionTypicalBase, ITypicalVariable typicalVariable)
        {
            return fTypicalVariableValueProvider.ResolveVariableValue(selectionTypicalBase, typicalVariable);
        }

        /// <summary>
        /// Names are compared after stripping the same resource string from both sides, so names
        /// that differ only by that string count as equal. The first match in the typical's
        /// variable order wins, and a null or empty name returns null without searching.
        /// </summary>
        internal static ITypicalVariable FindVariable(this ISelectionTypicalBase selectionTypicalBase, string variableName)
        {
            if (StringChecks.IsNullOrEmptyText(variableName))
            {
                return null;
            }

            return selectionTypicalBase.GetTypicalVariables().FirstOrDefault(v => 
                   v.Name.Replace(ResourceStrings.GetMessage(2422), string.Empty) == variableName.Replace(ResourceStrings.GetMessage(2422), string.Empty));
        }

        /// <summary>
        /// A null selection, a missing typical or a null variable list all give an empty sequence,
        /// so callers can enumerate without checks.
        /// </summary>
        internal static IEnumerable<ITypicalVariable> GetTypicalVariables(this ISelectionTypicalBase selectionTypicalBase)
        {
            return selectionTypicalBase?.Typical?.TypicalVariables ?? Enumerable.Empty<ITypicalVariable>();
        }

        /// <summary>
        /// Only electrical typicals whose plugin module setting has a particular name get a
        /// warning; every other case returns an empty string.
        /// </summary>
        internal static string GetPluginWarning(this ITypicalBase typicalBase)
        {
            if (typicalBase is ITypicalElectrical te &&
                te.PluginModuleSetting?.Name == ResourceStrings.GetMessage(6994))
            {
                return ResourceStrings.GetMessage(10873);
            }

            return string.Empty;
        }
    }
}
