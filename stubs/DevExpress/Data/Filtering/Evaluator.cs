// Stand-in for DevExpress criteria evaluation (DevExpress.Data.Filtering.Helpers): ExpressionEvaluator over object
// graphs, the evaluator context descriptors that resolve property paths and collections, and value comparison.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;

namespace DevExpress.Data.Filtering.Helpers
{
	public enum FilterColumnClauseClass { Generic, String, Lookup, DateTime, Blob }

	public class EvaluatorProperty
	{
		public EvaluatorProperty(string propertyPath)
		{
			PropertyPath = propertyPath ?? string.Empty;
			PropertyPathTokenized = PropertyPath.Split('.');
		}

		public string PropertyPath { get; }
		public string[] PropertyPathTokenized { get; }
		public EvaluatorProperty SubProperty
			=> PropertyPathTokenized.Length > 1 ? new EvaluatorProperty(string.Join(".", PropertyPathTokenized.Skip(1))) : null;
	}

	public class EvaluatorContext
	{
		public EvaluatorContext(EvaluatorContextDescriptor descriptor, object source) { Descriptor = descriptor; Source = source; }
		public EvaluatorContextDescriptor Descriptor { get; }
		public object Source { get; }
		public object GetPropertyValue(EvaluatorProperty property) => Descriptor.GetPropertyValue(Source, property);
	}

	public abstract class EvaluatorContextDescriptor
	{
		public virtual bool IsTopLevelCollectionSource => false;
		public abstract object GetPropertyValue(object source, EvaluatorProperty propertyPath);
		public abstract EvaluatorContext GetNestedContext(object source, string propertyPath);
		public abstract IEnumerable GetCollectionContexts(object source, string collectionName);
		public abstract IEnumerable GetQueryContexts(object source, string queryTypeName, CriteriaOperator condition, int top);
	}

	/// <summary>Resolves paths by reading properties and fields of the objects along the path.</summary>
	public class EvaluatorContextDescriptorDefault : EvaluatorContextDescriptor
	{
		public EvaluatorContextDescriptorDefault(Type type) { ObjectType = type; }
		public EvaluatorContextDescriptorDefault() : this(typeof(object)) { }

		public Type ObjectType { get; }

		public override object GetPropertyValue(object source, EvaluatorProperty propertyPath)
		{
			object current = source is EvaluatorContext c ? c.Source : source;
			foreach (var token in propertyPath.PropertyPathTokenized)
			{
				if (current == null) return null;
				current = Evaluation.ReadMember(current, token);
			}
			return current;
		}

		public override EvaluatorContext GetNestedContext(object source, string propertyPath)
		{
			var value = GetPropertyValue(source, new EvaluatorProperty(propertyPath));
			return value == null ? null : new EvaluatorContext(new EvaluatorContextDescriptorDefault(value.GetType()), value);
		}

		public override IEnumerable GetCollectionContexts(object source, string collectionName)
		{
			var items = string.IsNullOrEmpty(collectionName) ? source as IEnumerable : GetPropertyValue(source, new EvaluatorProperty(collectionName)) as IEnumerable;
			var descriptor = new EvaluatorContextDescriptorDefault();
			return items?.Cast<object>().Select(o => new EvaluatorContext(descriptor, o)).ToList();
		}

		public override IEnumerable GetQueryContexts(object source, string queryTypeName, CriteriaOperator condition, int top) => null;
	}

	public class ExpressionEvaluator
	{
		readonly Evaluation fEvaluation;
		readonly CriteriaOperator fCriteria;

		public ExpressionEvaluator(EvaluatorContextDescriptor descriptor, CriteriaOperator criteria, bool caseSensitive)
		{
			fEvaluation = new Evaluation(descriptor, caseSensitive);
			fCriteria = criteria;
		}

		public ExpressionEvaluator(EvaluatorContextDescriptor descriptor, CriteriaOperator criteria) : this(descriptor, criteria, true) { }

		public object Evaluate(object source) => fCriteria?.Eval(fEvaluation, source);
		public bool Fit(object source) => ReferenceEquals(fCriteria, null) || Evaluation.IsTrue(Evaluate(source));
	}

	/// <summary>One evaluation run: a descriptor for reading paths and the string comparison to use.</summary>
	internal class Evaluation
	{
		static readonly Dictionary<(Type, string), Func<object, object>> fReaders = new Dictionary<(Type, string), Func<object, object>>();

		public Evaluation(EvaluatorContextDescriptor descriptor, bool caseSensitive)
		{
			Descriptor = descriptor ?? new EvaluatorContextDescriptorDefault();
			CaseSensitive = caseSensitive;
		}

		public EvaluatorContextDescriptor Descriptor { get; }
		public bool CaseSensitive { get; }
		StringComparison Comparison => CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

		public static bool Fit(CriteriaOperator criteria, object source)
			=> ReferenceEquals(criteria, null) || IsTrue(criteria.Eval(new Evaluation(null, false), source));

		public static object ReadMember(object source, string name)
		{
			if (name == "This") return source;
			var type = source.GetType();
			Func<object, object> reader;
			lock (fReaders)
			{
				if (!fReaders.TryGetValue((type, name), out reader))
				{
					reader = MakeReader(type, name);
					fReaders[(type, name)] = reader;
				}
			}
			if (reader == null) throw new CriteriaCompilerException("Property '" + name + "' not found on " + type.Name);
			return reader(source);
		}

		static Func<object, object> MakeReader(Type type, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (var t = type; t != null; t = t.BaseType)
			{
				var property = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
				if (property != null && property.GetIndexParameters().Length == 0) return property.GetValue;
			}
			for (var t = type; t != null; t = t.BaseType)
			{
				var field = t.GetField(name, flags | BindingFlags.DeclaredOnly);
				if (field != null) return field.GetValue;
			}
			var member = typeof(PersistentBase).IsAssignableFrom(type) ? Xpo.Metadata.XPClassInfo.Get(type).FindMember(name) : null;
			return member == null ? null : (Func<object, object>)member.GetValue;
		}

		public static bool IsTrue(object value) => value is bool b ? b : value != null && !(value is DBNull) && IsNumber(value) && Convert.ToDecimal(value) != 0;

		public static bool IsNumber(object v)
			=> v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float || v is uint || v is ulong || v is ushort || v is sbyte;

		static object Normalize(object v) => v is Enum ? Convert.ToInt64(v, CultureInfo.InvariantCulture) : v is DBNull ? null : v;

		public bool AreEqual(object a, object b)
		{
			a = Normalize(a); b = Normalize(b);
			if (a == null || b == null) return a == null && b == null;
			if (a is PersistentBase || b is PersistentBase) return PersistentBase.SameObject(a, b);
			if (IsNumber(a) && IsNumber(b)) return CompareNumbers(a, b) == 0;
			if (a is string sa && b is string sb) return string.Equals(sa, sb, Comparison);
			if (a is Guid && b is string s1) return Guid.TryParse(s1, out var g1) && g1.Equals(a);
			if (b is Guid && a is string s2) return Guid.TryParse(s2, out var g2) && g2.Equals(b);
			return a.Equals(b);
		}

		public int? Compare(object a, object b)
		{
			a = Normalize(a); b = Normalize(b);
			if (a == null || b == null) return null;
			if (IsNumber(a) && IsNumber(b)) return CompareNumbers(a, b);
			if (a is string sa && b is string sb) return string.Compare(sa, sb, Comparison);
			if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
			return null;
		}

		static int CompareNumbers(object a, object b)
		{
			if (a is double || a is float || b is double || b is float) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
			return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
		}

		public static object Arithmetic(BinaryOperatorType type, object a, object b)
		{
			a = Normalize(a); b = Normalize(b);
			if (a == null || b == null) return null;
			if (type == BinaryOperatorType.Plus && (a is string || b is string)) return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
			if (a is DateTime d && b is TimeSpan ts) return type == BinaryOperatorType.Minus ? d - ts : d + ts;
			if (a is DateTime d1 && b is DateTime d2 && type == BinaryOperatorType.Minus) return d1 - d2;
			if (!IsNumber(a) || !IsNumber(b)) throw new InvalidOperationException("Operator " + type + " is not defined for " + a.GetType().Name + " and " + b.GetType().Name);
			bool integral = !(a is double || a is float || a is decimal || b is double || b is float || b is decimal);
			if (integral)
			{
				long x = Convert.ToInt64(a), y = Convert.ToInt64(b), r;
				switch (type)
				{
					case BinaryOperatorType.Plus: r = x + y; break;
					case BinaryOperatorType.Minus: r = x - y; break;
					case BinaryOperatorType.Multiply: r = x * y; break;
					case BinaryOperatorType.Divide: if (y == 0) return null; r = x / y; break;
					default: if (y == 0) return null; r = x % y; break;
				}
				return a is long || b is long || r > int.MaxValue || r < int.MinValue ? (object)r : (int)r;
			}
			if (a is double || a is float || b is double || b is float)
			{
				double x = Convert.ToDouble(a), y = Convert.ToDouble(b);
				switch (type)
				{
					case BinaryOperatorType.Plus: return x + y;
					case BinaryOperatorType.Minus: return x - y;
					case BinaryOperatorType.Multiply: return x * y;
					case BinaryOperatorType.Divide: return y == 0 ? (object)null : x / y;
					default: return y == 0 ? (object)null : x % y;
				}
			}
			decimal m = Convert.ToDecimal(a), n = Convert.ToDecimal(b);
			switch (type)
			{
				case BinaryOperatorType.Plus: return m + n;
				case BinaryOperatorType.Minus: return m - n;
				case BinaryOperatorType.Multiply: return m * n;
				case BinaryOperatorType.Divide: return n == 0 ? (object)null : m / n;
				default: return n == 0 ? (object)null : m % n;
			}
		}

		public object Aggregate(AggregateOperand op, IEnumerable items)
		{
			var values = new List<object>();
			int count = 0;
			foreach (var item in items ?? new object[0])
			{
				var e = item is EvaluatorContext c ? new Evaluation(c.Descriptor, CaseSensitive) : this;
				var source = item is EvaluatorContext ctx ? ctx.Source : item;
				if (source is PersistentBase p && p.IsDeleted) continue;
				if (!ReferenceEquals(op.Condition, null) && !IsTrue(op.Condition.Eval(e, source))) continue;
				count++;
				if (op.AggregateType == Filtering.Aggregate.Exists) return true;
				if (!ReferenceEquals(op.AggregatedExpression, null))
				{
					var v = Normalize(op.AggregatedExpression.Eval(e, source));
					if (v != null) values.Add(v);
				}
			}
			switch (op.AggregateType)
			{
				case Filtering.Aggregate.Exists: return false;
				case Filtering.Aggregate.Count: return count;
				case Filtering.Aggregate.Sum: return values.Aggregate((object)0, (s, v) => Arithmetic(BinaryOperatorType.Plus, s, v));
				case Filtering.Aggregate.Avg: return values.Count == 0 ? null : (object)(values.Sum(v => Convert.ToDouble(v)) / values.Count);
				default:
					object best = null;
					foreach (var v in values)
						if (best == null || Compare(v, best) is int c && (op.AggregateType == Filtering.Aggregate.Max ? c > 0 : c < 0)) best = v;
					return best;
			}
		}

		public object Function(FunctionOperator op, object source)
		{
			var args = op.OperatorType == FunctionOperatorType.Iif ? null : op.Operands.Select(o => o?.Eval(this, source)).ToArray();
			object Arg(int i) => i < args.Length ? args[i] : null;
			string Str(int i) => Arg(i) == null ? null : Convert.ToString(Arg(i), CultureInfo.InvariantCulture);
			switch (op.OperatorType)
			{
				case FunctionOperatorType.Iif:
					int k = 0;
					for (; k + 1 < op.Operands.Count; k += 2)
						if (IsTrue(op.Operands[k]?.Eval(this, source))) return op.Operands[k + 1]?.Eval(this, source);
					return k < op.Operands.Count ? op.Operands[k]?.Eval(this, source) : null;
				case FunctionOperatorType.IsNull: return args.Length > 1 ? Arg(0) ?? Arg(1) : (object)(Arg(0) == null);
				case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(Str(0));
				case FunctionOperatorType.Trim: return Str(0)?.Trim();
				case FunctionOperatorType.Len: return Str(0)?.Length;
				case FunctionOperatorType.Upper: return Str(0)?.ToUpperInvariant();
				case FunctionOperatorType.Lower: return Str(0)?.ToLowerInvariant();
				case FunctionOperatorType.ToStr: return Str(0);
				case FunctionOperatorType.Concat: return string.Concat(args.Select((a, i) => Str(i)));
				case FunctionOperatorType.Substring:
					if (Str(0) == null) return null;
					int start = Math.Min(Convert.ToInt32(Arg(1)), Str(0).Length);
					return args.Length > 2 ? Str(0).Substring(start, Math.Min(Convert.ToInt32(Arg(2)), Str(0).Length - start)) : Str(0).Substring(start);
				case FunctionOperatorType.Contains: return Str(0) != null && Str(1) != null && Str(0).IndexOf(Str(1), Comparison) >= 0;
				case FunctionOperatorType.StartsWith: return Str(0) != null && Str(1) != null && Str(0).StartsWith(Str(1), Comparison);
				case FunctionOperatorType.EndsWith: return Str(0) != null && Str(1) != null && Str(0).EndsWith(Str(1), Comparison);
				case FunctionOperatorType.CharIndex: return Str(0) == null || Str(1) == null ? (object)null : Str(1).IndexOf(Str(0), Comparison);
				case FunctionOperatorType.Replace: return Str(0)?.Replace(Str(1), Str(2) ?? string.Empty);
				case FunctionOperatorType.Now: return DateTime.Now;
				case FunctionOperatorType.Today: return DateTime.Today;
				case FunctionOperatorType.Abs: return Arg(0) == null ? null : (object)Math.Abs(Convert.ToDecimal(Arg(0)));
				case FunctionOperatorType.Round: return Arg(0) == null ? null : (object)Math.Round(Convert.ToDecimal(Arg(0)), args.Length > 1 ? Convert.ToInt32(Arg(1)) : 0, MidpointRounding.AwayFromZero);
				case FunctionOperatorType.Floor: return Arg(0) == null ? null : (object)Math.Floor(Convert.ToDecimal(Arg(0)));
				case FunctionOperatorType.Ceiling: return Arg(0) == null ? null : (object)Math.Ceiling(Convert.ToDecimal(Arg(0)));
				case FunctionOperatorType.Max: return Compare(Arg(0), Arg(1)) is int c1 && c1 < 0 ? Arg(1) : Arg(0);
				case FunctionOperatorType.Min: return Compare(Arg(0), Arg(1)) is int c2 && c2 > 0 ? Arg(1) : Arg(0);
				// Function operators not handled above, such as AddDays or GetYear, throw
				// NotSupportedException in this stub, while the DevExpress evaluator computes
				// them.
				default: throw new NotSupportedException(op.OperatorType.ToString());
			}
		}
	}
}
