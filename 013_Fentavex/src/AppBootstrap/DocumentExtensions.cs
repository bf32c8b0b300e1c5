using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace AppBootstrap
{
    /// <summary>
    /// Checks, casts, string and collection helpers of the document services.
    /// </summary>
    internal static class DocumentExtensions
    {
        public static void VerifyNotNull<T>(this T value, string name) where T : class
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        public static CompanyStandard ToFentavex(this ICompanyStandard companyStandard) => (CompanyStandard)companyStandard;

        /// <summary>
        /// Null, or an InvalidCastException when throwOnFail is set, if the value is not a T.
        /// </summary>
        public static T As<T>(this object value, bool throwOnFail) where T : class
        {
            var result = value as T;
            if (result == null && throwOnFail)
                throw new InvalidCastException(value?.GetType().FullName);
            return result;
        }

        public static bool IsNotNullOrEmpty(this string text) => !string.IsNullOrEmpty(text);

        public static bool IsEqual(this string text, string other) => string.Equals(text, other);

        /// <summary>
        /// Each item followed by all items below it, depth first.
        /// </summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> children)
        {
            foreach (var item in items)
            {
                yield return item;
                foreach (var child in children(item).Flatten(children))
                    yield return child;
            }
        }

        public static IEnumerable<T> FilterBy<T>(this IEnumerable<T> items, CriteriaOperator criteria)
        {
            var evaluator = new ExpressionEvaluator(null, criteria);
            return items.Where(item => evaluator.Fit(item));
        }

        /// <summary>
        /// The document of a rich-text control, document server or document handed in as a control.
        /// </summary>
        public static TR GetRichEditControl<TR>(this object control) where TR : class =>
            control as TR ?? (control as DevExpress.XtraRichEdit.RichEditControl)?.Document as TR ?? (control as DevExpress.XtraRichEdit.RichEditDocumentServer)?.Document as TR;

        public static bool IsValidIndex<T>(this IList<T> items, int index) => index >= 0 && index < items.Count;

        /// <summary>
        /// The typical's file in its folder (a file name that is a full path stands for itself).
        /// </summary>
        public static string GetOriginalPath(this ISelectionTypicalBase typical) =>
            System.IO.Path.Combine(typical.GetTypicalImagePath(), typical.GetTypicalFileName());

        public static IEnumerable<InstanceSelectionTypicalDocumentDE> GetIsolated(this IEnumerable<InstanceSelectionTypicalDocumentDE> items, NestedUnitOfWork session) =>
            items.Select(session.GetNestedObject);

        public static IEnumerable<ISelectionTypicalDocument> ToBusinessObjects(this IEnumerable<InstanceSelectionTypicalDocumentDE> items) =>
            items.Select(x => new InstanceSelectionTypicalDocument(x.SelectionTypicalDocument, x));

        public static IEnumerable<ProjectProduct> GetProducts(this Project project) => project.ProjectProducts;

        /// <summary>
        /// The value of the typical variable of this name, as the typical resolves it.
        /// </summary>
        public static string GetTypicalVariable(this SelectionTypicalDocument typical, string variableName) =>
            (typical.TypicalVariables.FirstOrDefault(v => v.Name == variableName) as TypicalVariable)?.Default ?? string.Empty;
    }

    internal static class RangeHelpers
    {
        public static bool AreEqual(DevExpress.XtraRichEdit.API.Native.DocumentRange first, DevExpress.XtraRichEdit.API.Native.DocumentRange second) =>
            first.Start.ToInt() == second.Start.ToInt() && first.Length == second.Length;
    }

    internal static class ExceptionMessageProvider
    {
        public static string GetLinkNotSupportedMessage(Type linkedType) => ResourceMessageProvider.GetMessage("Error_Link_Not_Supported", linkedType.Name);
    }

    internal static class EnumNameHelper
    {
        /// <summary>
        /// The member's Description attribute, else its name.
        /// </summary>
        public static string GetName(Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                .Cast<DescriptionAttribute>().FirstOrDefault()?.Description ?? value.ToString();
    }

    internal static class PropertyPathHelper<T>
    {
        /// <summary>
        /// The dotted member path of the expression, such as "ModuleDocument.Product.Name".
        /// </summary>
        public static string GetPath(Expression<Func<T, object>> expression)
        {
            var names = new List<string>();
            var member = (expression.Body as UnaryExpression)?.Operand as MemberExpression ?? expression.Body as MemberExpression;
            for (; member != null; member = member.Expression as MemberExpression)
                names.Insert(0, member.Member.Name);
            return string.Join(".", names);
        }
    }

    internal static class LevelSorting
    {
        public static SortingCollection BySequence => new SortingCollection { new SortProperty("SequenceNumber", DevExpress.Xpo.DB.SortingDirection.Ascending) };
    }
}
