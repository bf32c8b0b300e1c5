/*
 * Keeps attribute expressions consistent and evaluates them. Same-name attributes are re-evaluated
 * after a change. After a persisted root attribute is renamed, references to it are rewritten in
 * the other expressions of its root library. Evaluation parses an expression into a DevExpress
 * CriteriaOperator and caches it in a static dictionary keyed by the expression text. It then runs
 * it through a custom descriptor that resolves identifiers to the values of sibling attributes of
 * the evaluated attribute's owner, or of the owner's product for prefixed paths. The parse cache
 * and the evaluation flag are static and shared by every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo;
using DevExpress.Xpo.Helpers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal static class AttributeExtensionsExpression
    {
        /// <summary>
        /// ProcessRelatedAttributes returns at once while this is true, and EvaluateExpression
        /// resets it to false on every exit, including failures.
        /// </summary>
        private static bool fEvaluationInProgress;

        /// <summary>
        /// Entries are only ever added here, so each distinct expression text is parsed once for
        /// the life of the process.
        /// </summary>
        private static readonly Dictionary<string, CriteriaOperator> fExpressionDictionary = new Dictionary<string, CriteriaOperator>();

        internal static void ProcessRelatedAttributes(this IAttributeBase attribute)
        {
            IAttributeBase checkedAttribute = ArgumentGuard.CastAs<IAttributeBase>(attribute, ResourceStrings.GetMessage(56529));
            // Nothing is re-evaluated when no module is set or the module holds no attributes. The
            // module must implement IAttributeContainer, or the cast throws.
            if (fEvaluationInProgress || attribute.Module == null || !((IAttributeContainer)attribute.Module).Attributes.Any())
            {
                return;
            }

            using (IEnumerator<IAttributeBase> related = AttributeExtensionsRelatedAttributes.GetSameNameAttributes(attribute).GetEnumerator())
            {
                while (related.MoveNext())
                {
                    AttributeExtensions.ReevaluateExpression(related.Current);
                }
            }
        }

        internal static void RenameInExpressions(this IAttributeBase attribute, string oldName)
        {
            string checkedName = ArgumentGuard.CastAs<string>(oldName, ResourceStrings.GetMessage(87096));
            ArgumentGuard.CastAs<IAttributeBase>(attribute, ResourceStrings.GetMessage(56529));
            if (!attribute.IsRoot || (attribute.IsNew || StringChecks.IsBlank(attribute.Name, oldName)))
            {
                return;
            }

            string searchName = oldName;
            string newName = attribute.Name;
            string searchNameWithPrefix = ResourceStrings.GetMessage(575) + searchName;
            string newNameWithPrefix = ResourceStrings.GetMessage(575) + newName;
            // Two regex replacements are applied in list order: the first rewrites the bare name,
            // and the second rewrites the name carrying the same prefix that HasProductPrefix
            // tests for. Replacement texts are Regex.Escape'd here and unescaped again after
            // substitution in ReplaceInExpressions.
            List<ValueTuple<string, string>> replacements = new List<ValueTuple<string, string>>()
            {
                new ValueTuple<string, string>(BuildEscapedPattern(searchName), Regex.Escape(BuildSearchText(newName))),
                new ValueTuple<string, string>(BuildEscapedPattern(searchNameWithPrefix), Regex.Escape(BuildSearchText(newNameWithPrefix)))
            };
            // The plain search texts, not the regex patterns, drive the database pre-filter. Only
            // expressions containing one of them are loaded and rewritten.
            UpdateDependentExpressions(attribute, BuildSearchText(searchName), BuildSearchText(searchNameWithPrefix), replacements);
        }

        private static void UpdateDependentExpressions(IAttributeBase attribute, string searchOldName, string searchOldNameProductPrefix, List<ValueTuple<string, string>> replacements)
        {
            ISessionProvider sessionProvider = FentavexBaseExtensions.AsSessionProvider(attribute);
            ISessionProvider provider = ArgumentGuard.CastAs<ISessionProvider>(sessionProvider, ResourceStrings.GetMessage(16942));
            Session session = sessionProvider.Session;
            CriteriaOperator criteria;
            // TransformExpression turns the lambda into a criteria operator, so the RootLibraryId
            // and Contains filters run in the XPO query rather than in memory.
            criteria = XPQuery<AttributeBase>.TransformExpression(session,
                attr => attr.RootLibraryId == attribute.RootLibraryId
                        && (attr.Expression.Contains(searchOldName) || attr.Expression.Contains(searchOldNameProductPrefix)));
            // InTransaction makes the criteria also see objects changed in this session but not
            // yet committed.
            XPCollection<AttributeBase> dependentAttributes = new XPCollection<AttributeBase>(PersistentCriteriaEvaluationBehavior.InTransaction, sessionProvider.Session, criteria);
            // The finally block disposes the collection even when a replacement or setter throws
            // midway.
            try
            {
                ReplaceInExpressions(dependentAttributes, replacements);
            }
            finally
            {
                if (dependentAttributes != null)
                {
                    dependentAttributes.Dispose();
                }
            }
        }

        private static void ReplaceInExpressions(XPCollection<AttributeBase> attributes, List<ValueTuple<string, string>> replacements)
        {
            using (IEnumerator<AttributeBase> attributeEnumerator = ((IEnumerable<AttributeBase>)attributes).GetEnumerator())
            {
                while (attributeEnumerator.MoveNext())
                {
                    AttributeBase current = attributeEnumerator.Current;
                    string expression = current.Expression;
                    using (List<ValueTuple<string, string>>.Enumerator replacementEnumerator = replacements.GetEnumerator())
                    {
                        while (replacementEnumerator.MoveNext())
                        {
                            ValueTuple<string, string> replacement = replacementEnumerator.Current;
                            // Each replacement works on the result of the previous one, and
                            // IgnoreCase also catches references written in a different letter
                            // case.
                            expression = Regex.Replace(expression, replacement.Item1, replacement.Item2, RegexOptions.IgnoreCase);
                        }
                    }

                    // Every loaded attribute is written back, even when no pattern matched.
                    // Unescape strips the escaping added to the replacement text, and it also
                    // applies to the rest of the expression.
                    current.SetExpressionValue(Regex.Unescape(expression));
                }
            }
        }

        /// <summary>
        /// Only the search text is escaped, so the appended suffix (message 87129) stays active
        /// regex syntax that constrains what may follow the name.
        /// </summary>
        internal static string BuildEscapedPattern(string name)
        {
            return Regex.Escape(BuildSearchText(name)) + ResourceStrings.GetMessage(87129);
        }

        /// <summary>
        /// The same builder makes both the search text and the replacement text, so old and new
        /// references get the same leading text and the same substitution of message 1107 by
        /// message 87152.
        /// </summary>
        private static string BuildSearchText(string name)
        {
            return ResourceStrings.GetMessage(1504) + name.Replace(ResourceStrings.GetMessage(1107), ResourceStrings.GetMessage(87152));
        }

        /// <summary>
        /// Returns null for a null attribute, an empty expression, or any exception from parsing or
        /// evaluating, so callers cannot tell a failure from a null result.
        /// </summary>
        internal static object EvaluateExpression(IAttributeBase attribute, string expression)
        {
            try
            {
                if (attribute != null && !StringChecks.IsNullOrEmptyText(expression))
                {
                    CriteriaOperator criteria, cachedCriteria;
                    // If Parse throws, nothing is added, so an invalid expression is parsed again,
                    // and fails again, on every call.
                    if (fExpressionDictionary.TryGetValue(expression, out cachedCriteria))
                    {
                        criteria = cachedCriteria;
                    }
                    else
                    {
                        criteria = CriteriaOperator.Parse(expression);
                        fExpressionDictionary.Add(expression, criteria);
                    }

                    var defaultDescriptor = new EvaluatorContextDescriptorDefault(attribute.GetType());
                    // A new descriptor is built per call, so its property-value cache lasts only
                    // for this one evaluation.
                    return new ExpressionEvaluator(new CustomEvaluatorDescriptor(attribute, defaultDescriptor), criteria, true).Evaluate(attribute);
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                fEvaluationInProgress = false;
            }
        }

        /// <summary>
        /// Wraps the default descriptor, forwarding every member unchanged except GetPropertyValue,
        /// which first tries to resolve paths as attribute names.
        /// </summary>
        private class CustomEvaluatorDescriptor : EvaluatorContextDescriptor
        {
            private readonly EvaluatorContextDescriptor fEvaluator;
            private readonly IAttributeContainer fAttributeContainer;
            private readonly IAttributeBase fAttributeBase;
            private readonly Type fAttributeType;
            private const string EXTERNAL_FIELD_PRODUCT_ID = "Product.Id";
            /// <summary>
            /// Keyed only by property path, not by source object. The first value resolved for a
            /// path is returned for every later request of that path in the same evaluation.
            /// </summary>
            private readonly Dictionary<string, object> fPropertyDictionary = new Dictionary<string, object>();

            internal CustomEvaluatorDescriptor(IAttributeBase attribute, EvaluatorContextDescriptor evaluator)
            {
                fEvaluator = evaluator;
                fAttributeBase = attribute;
                // The attribute must implement ILinked, or this cast throws. An owner that is not
                // an IAttributeContainer leaves this null, and every lookup then falls back to the
                // wrapped descriptor.
                fAttributeContainer = ((ILinked)attribute).GetOwner() as IAttributeContainer;
                fAttributeType = attribute.GetType();
            }

            public override bool IsTopLevelCollectionSource
            {
                get { return fEvaluator.IsTopLevelCollectionSource; }
            }

            public override IEnumerable GetQueryContexts(object source, string queryTypeName, CriteriaOperator condition, int top)
            {
                return fEvaluator.GetQueryContexts(source, queryTypeName, condition, top);
            }

            public override IEnumerable GetCollectionContexts(object source, string collectionName)
            {
                return fEvaluator.GetCollectionContexts(source, collectionName);
            }

            public override EvaluatorContext GetNestedContext(object source, string propertyPath)
            {
                return fEvaluator.GetNestedContext(source, propertyPath);
            }

            public override object GetPropertyValue(object source, EvaluatorProperty propertyPath)
            {
                if (fPropertyDictionary.ContainsKey(propertyPath.PropertyPath))
                {
                    return fPropertyDictionary[propertyPath.PropertyPath];
                }

                object value = ResolvePropertyValue(source, propertyPath);
                fPropertyDictionary.Add(propertyPath.PropertyPath, value);
                return value;
            }

            /// <summary>
            /// Resolution order: with no owner container, or when the path names a real CLR
            /// property of the attribute's type, the default lookup is used. Next come the external
            /// field, then a named sibling attribute, and finally the default lookup again.
            /// </summary>
            private object ResolvePropertyValue(object source, EvaluatorProperty property)
            {
                if (fAttributeBase == null || fAttributeContainer == null)
                {
                    return fEvaluator.GetPropertyValue(source, property);
                }

                if (fAttributeType.GetProperty(property.PropertyPath) != null)
                {
                    return fEvaluator.GetPropertyValue(source, property);
                }

                if (IsExternalField(property.PropertyPath))
                {
                    return GetExternalFieldValue(property, fAttributeContainer);
                }

                object value;
                if (TryGetAttributeValue(property, out value))
                {
                    return value;
                }

                return fEvaluator.GetPropertyValue(source, property);
            }

            /// <summary>
            /// Tries the longest token prefix first. For three tokens it joins them with the
            /// message-1468 separator and tests all three, then the first two, then the first one,
            /// returning the first attribute whose name matches.
            /// </summary>
            private bool TryGetAttributeValue(EvaluatorProperty property, out object value)
            {
                string[] tokens = GetPathTokens(property);
                // ToList runs the candidate query once, instead of once per prefix length tried
                // below.
                IEnumerable<IAttributeBase> candidates = GetCandidateAttributes(property.PropertyPath).ToList();
                for (int count = tokens.Length; count > 0; count--)
                {
                    string propertyPath = string.Join(ResourceStrings.GetMessage(1468), tokens.Take(count));
                    IAttributeBase match = candidates.FirstOrDefault(candidate => StringChecks.IsBlank(candidate.Name, propertyPath));
                    if (match != null)
                    {
                        value = GetAttributeValue(property, match);
                        return true;
                    }
                }

                value = null;
                return false;
            }

            private IEnumerable<IAttributeBase> GetCandidateAttributes(string propertyPath)
            {
                // Unprefixed paths search the owner's own attributes. Prefixed paths search the
                // product's attributes, or an empty set when the owner is not product-relatable or
                // has no product, which makes the lookup fail and fall back.
                if (!HasProductPrefix(propertyPath))
                {
                    return fAttributeContainer.Attributes;
                }

                IProductRelatable productRelatable = fAttributeContainer as IProductRelatable;
                if (productRelatable != null)
                {
                    if (productRelatable.Product != null)
                    {
                        return ((IAttributeContainer)productRelatable.Product).Attributes;
                    }
                }

                return Enumerable.Empty<IAttributeBase>();
            }

            private string[] GetPathTokens(EvaluatorProperty property)
            {
                if (HasProductPrefix(property.PropertyPath))
                {
                    // The first two tokens are dropped only when more tokens follow. A prefixed
                    // path of two or fewer tokens is matched whole.
                    if (property.PropertyPathTokenized.Length > 2)
                    {
                        return property.PropertyPathTokenized.Skip(2).ToArray();
                    }
                }

                return property.PropertyPathTokenized;
            }

            private object GetAttributeValue(EvaluatorProperty property, IAttributeBase attribute)
            {
                string remainingPath = GetRemainingPath(property, attribute);
                property = FindSubProperty(property, remainingPath);
                // When nothing meaningful remains after the attribute name, the attribute's own
                // value is returned instead of one of its sub-properties.
                if (property == null || StringChecks.IsNullOrEmptyText(remainingPath) || StringChecks.IsSameText(remainingPath, attribute.Name))
                {
                    object value = ((IAttributeValue)attribute).ValueAsObject;
                    AttributeLookUpItemValueText lookUpValue;
                    IAttributeBase current = attribute;
                    if (current is IAttributeNumeric)
                    {
                        // A numeric attribute whose value these checks treat as empty yields 0
                        // instead of the raw value.
                        if (StringChecks.IsNullOrEmptyText(StringChecks.IsBlank(value)))
                        {
                            return 0;
                        }
                    }
                    else if (current is IAttributeLookUp)
                    {
                        lookUpValue = value as AttributeLookUpItemValueText;
                        if (lookUpValue != null)
                        {
                            // A lookup attribute holding an AttributeLookUpItemValueText yields
                            // its text, so expressions compare against text rather than the item
                            // object.
                            return lookUpValue.GetValueAsText();
                        }
                    }

                    return value;
                }

                // Article, take-over and lookup attributes read sub-properties through a fresh
                // default descriptor built for their own type. Other attributes go through the
                // wrapped descriptor, which was built for the evaluated attribute's type.
                if (attribute is IAttributeArticle || attribute is IAttributeTakeOver || attribute is IAttributeLookUp)
                {
                    return new EvaluatorContextDescriptorDefault(attribute.GetType()).GetPropertyValue(attribute, property);
                }

                return fEvaluator.GetPropertyValue(attribute, property);
            }

            private string GetRemainingPath(EvaluatorProperty property, IAttributeBase attribute)
            {
                // Cuts everything up to and including the first case-insensitive occurrence of the
                // name, then trims dots. For example, "Width.Value" with the name "Width" gives
                // index 0, removing 5 characters leaves ".Value", and trimming gives "Value".
                int index = property.PropertyPath.IndexOf(attribute.Name, StringComparison.CurrentCultureIgnoreCase);
                return property.PropertyPath.Remove(0, index + attribute.Name.Length).Trim(new char[] { '.' });
            }

            /// <summary>
            /// Walks down the SubProperty chain until a node's path matches the remaining path by
            /// IsBlank. It returns null when the chain ends first, which the caller treats as
            /// asking for the attribute's own value.
            /// </summary>
            private EvaluatorProperty FindSubProperty(EvaluatorProperty property, string path)
            {
                if (property == null || StringChecks.IsNullOrEmptyText(path) || StringChecks.IsBlank(property.PropertyPath, path))
                {
                    return property;
                }

                return FindSubProperty(property.SubProperty, path);
            }

            private bool IsExternalField(string propertyPath)
            {
                // An exact, case-sensitive comparison with the message-111389 text, so a path
                // differing only in letter case is not an external field.
                return propertyPath == ResourceStrings.GetMessage(111389);
            }

            private bool HasProductPrefix(string propertyPath)
            {
                return propertyPath.StartsWith(ResourceStrings.GetMessage(575));
            }

            private object GetExternalFieldValue(EvaluatorProperty property, IAttributeContainer container)
            {
                string propertyPath = property.PropertyPath;
                if (propertyPath == ResourceStrings.GetMessage(111389))
                {
                    // The Id is read only when the owner container is itself an IProduct. Any
                    // other container yields null.
                    return (container as IProduct)?.Id;
                }

                throw new NotSupportedException(ExceptionMessages.PropertyNotSupported(propertyPath));
            }
        }
    }
}
