using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer
{
    /// <summary>
    /// Collection, text and argument helpers of the database update.
    /// </summary>
    internal static class MigrationExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();

        public static bool NotAny<T>(this IEnumerable<T> items) => !items.Any();

        public static bool IsNullOrEmpty(this DataRowCollection rows) => rows == null || rows.Count == 0;

        public static bool IsEmpty(this DataRowCollection rows) => rows.Count == 0;

        public static bool IsNotNullOrEmpty(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>
        /// Case-insensitive equality of two texts.
        /// </summary>
        public static bool Is(this string value, string other) => string.Equals(value, other, StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        /// The text cut to at most maxLength characters.
        /// </summary>
        public static string Clamp(this string value, int maxLength) => value == null || value.Length <= maxLength ? value : value.Substring(0, maxLength);

        /// <summary>
        /// The name, or the name with the first free number appended ("Name 2", "Name 3", ...) when it is taken.
        /// </summary>
        public static string AsUnique(this string name, ICollection<string> existingNames)
        {
            var result = name;
            for (var i = 2; existingNames.Contains(result); i++)
                result = $"{name} {i}";
            return result;
        }

        public static int IndexOf<T>(this IEnumerable<T> items, T item) => items.Select((x, i) => (x, i)).Where(p => Equals(p.x, item)).Select(p => p.i).DefaultIfEmpty(-1).First();

        public static IEnumerable<List<T>> ToBatch<T>(this List<T> items, int size = 1000)
        {
            for (var i = 0; i < items.Count; i += size)
                yield return items.GetRange(i, Math.Min(size, items.Count - i));
        }

        public static IEnumerable<T> WhereNotNull<T, TValue>(this IEnumerable<T> items, Func<T, TValue> value) => items.Where(x => value(x) != null);

        public static void AddRangeOverwriteExisting<TKey, TValue>(this Dictionary<TKey, TValue> target, Dictionary<TKey, TValue> source)
        {
            foreach (var pair in source)
                target[pair.Key] = pair.Value;
        }

        public static void AssertIsNotNull(this object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        public static string SafeCastToString(this object value) => value as string;

        public static string FormatWith(this string format, params object[] args) => string.Format(format, args);

        /// <summary>
        /// <c>this.VerifyParameter(() => value)</c> throws for a null value with its name.
        /// </summary>
        public static void VerifyParameter<T>(this object owner, System.Linq.Expressions.Expression<Func<T>> parameter)
        {
            if (parameter.Compile()() == null)
                throw new ArgumentNullException(((System.Linq.Expressions.MemberExpression)parameter.Body).Member.Name);
        }

        /// <summary>
        /// The project copies (derived objects) of a library I/O module.
        /// </summary>
        public static IEnumerable<Interface.BusinessLayer.Basic.IFentavexBase> GetProjectDerivatives(this Interface.BusinessLayer.BusinessObject.IIoModuleLibrary ioModule)
            => global::Fentavex.TypicalManager.Services.RootProviderLocator.GetDerivedCollection((Interface.BusinessLayer.BusinessObject.IRootDerived)ioModule).OfType<Interface.BusinessLayer.Basic.IFentavexBase>();

        /// <summary>
        /// The project products of the structure under a root: the whole project, or one product and its children.
        /// </summary>
        public static IEnumerable<global::Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ProjectProduct> Flatten(this Interface.BusinessLayer.Basic.ILinkedOwner root)
            => global::Fentavex.TypicalManager.BusinessLayer.BusinessObjects.TreeHelpers.Flatten(root is global::Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project project
                ? project.RootProjectProducts
                : new[] { root }.OfType<global::Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ProjectProduct>());

        public static GuardClause Guard(this object owner) => new GuardClause();
    }

    /// <summary>
    /// <c>this.Guard().Against.Null(value, name)</c>: throws for a null argument.
    /// </summary>
    internal sealed class GuardClause
    {
        public GuardClause Against => this;

        public void Null(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }

    internal static class Check
    {
        /// <summary>
        /// Pairs of value and name; throws for the first null value.
        /// </summary>
        public static void HasNoNullReferences(params object[] valuesAndNames)
        {
            for (var i = 0; i < valuesAndNames.Length; i += 2)
                if (valuesAndNames[i] == null)
                    throw new ArgumentNullException((string)valuesAndNames[i + 1]);
        }
    }

    internal static class DataServiceHelper
    {
        public static Interface.BusinessLayer.Service.IDataService DataService => ServiceLocator.Get<Interface.BusinessLayer.Service.IDataService>();
    }

    /// <summary>
    /// The units of work of the connected database, committed as one.
    /// </summary>
    internal static class UnitOfWorkMonitor
    {
        public static Interface.BusinessLayer.Service.IDataService Instance => ServiceLocator.Get<Interface.BusinessLayer.Service.IDataService>();
    }
}
