// Stand-in for DevExpress criteria (DevExpress.Data.Filtering): the criteria operator object model, its text form
// (ToString) and the criteria language parser (CriteriaOperator.Parse with ? parameters, [A.B] paths, aggregates).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.Data.Filtering.Helpers;

namespace DevExpress.Data.Filtering
{
	public abstract class CriteriaOperator
	{
		public static CriteriaOperator Parse(string criteria, params object[] parameters)
		{
			return string.IsNullOrWhiteSpace(criteria) ? null : new CriteriaParser(criteria, parameters).ParseAll();
		}

		public static CriteriaOperator And(params CriteriaOperator[] operands) => GroupOperator.Combine(GroupOperatorType.And, operands);
		public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands) => GroupOperator.Combine(GroupOperatorType.And, operands);
		public static CriteriaOperator Or(params CriteriaOperator[] operands) => GroupOperator.Combine(GroupOperatorType.Or, operands);
		public static CriteriaOperator Or(IEnumerable<CriteriaOperator> operands) => GroupOperator.Combine(GroupOperatorType.Or, operands);

		internal abstract object Eval(Evaluation e, object source);
		internal abstract void Write(StringBuilder sb);

		internal static void WriteOperand(StringBuilder sb, CriteriaOperator op)
		{
			if (op == null) sb.Append("null");
			else if (op is GroupOperator || op is BinaryOperator || op is InOperator || op is UnaryOperator u && u.OperatorType == UnaryOperatorType.Not) { sb.Append('('); op.Write(sb); sb.Append(')'); }
			else op.Write(sb);
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		/// <summary>
		/// Equality compares only the runtime type and the text form. An OperandValue holding 5
		/// equals one holding an enum member whose number is 5, and all values written as ? match
		/// one another, whereas the library compares the operands' own values.
		/// </summary>
		public override bool Equals(object obj) => obj is CriteriaOperator c && c.GetType() == GetType() && c.ToString() == ToString();
		public override int GetHashCode() => ToString().GetHashCode();
	}

	public class CriteriaOperatorCollection : List<CriteriaOperator>
	{
	}

	public enum GroupOperatorType { And, Or }

	public class GroupOperator : CriteriaOperator
	{
		public GroupOperatorType OperatorType { get; set; }
		public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();

		public GroupOperator() { }
		public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
		public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
		public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
		{
			OperatorType = type;
			if (operands != null) Operands.AddRange(operands.Where(o => !ReferenceEquals(o, null)));
		}

		internal static CriteriaOperator Combine(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
		{
			var list = (operands ?? Enumerable.Empty<CriteriaOperator>()).Where(o => !ReferenceEquals(o, null)).ToList();
			if (list.Count == 0) return null;
			if (list.Count == 1) return list[0];
			var result = new GroupOperator { OperatorType = type };
			foreach (var op in list)
			{
				if (op is GroupOperator g && g.OperatorType == type) result.Operands.AddRange(g.Operands);
				else result.Operands.Add(op);
			}
			return result;
		}

		internal override object Eval(Evaluation e, object source)
		{
			bool and = OperatorType == GroupOperatorType.And;
			foreach (var op in Operands)
				if (!(op is null) && Evaluation.IsTrue(op.Eval(e, source)) != and) return !and;
			return and;
		}

		internal override void Write(StringBuilder sb)
		{
			for (int i = 0; i < Operands.Count; i++)
			{
				if (i > 0) sb.Append(OperatorType == GroupOperatorType.And ? " And " : " Or ");
				if (Operands[i] is GroupOperator || Operands[i] is null) WriteOperand(sb, Operands[i]);
				else Operands[i].Write(sb);
			}
		}
	}

	/// <summary>
	/// The library's BinaryOperatorType also has Like and the bitwise operators, which this stub
	/// neither defines nor parses.
	/// </summary>
	public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Plus, Minus, Multiply, Divide, Modulo }

	public class BinaryOperator : CriteriaOperator
	{
		static readonly string[] Texts = { "=", "<>", ">", "<", "<=", ">=", "+", "-", "*", "/", "%" };
		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperator RightOperand { get; set; }
		public BinaryOperatorType OperatorType { get; set; }

		public BinaryOperator() { }
		public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }

		internal override object Eval(Evaluation e, object source)
		{
			object l = LeftOperand?.Eval(e, source), r = RightOperand?.Eval(e, source);
			switch (OperatorType)
			{
				case BinaryOperatorType.Equal: return e.AreEqual(l, r);
				case BinaryOperatorType.NotEqual: return !e.AreEqual(l, r);
				case BinaryOperatorType.Greater: return e.Compare(l, r) is int c1 && c1 > 0;
				case BinaryOperatorType.Less: return e.Compare(l, r) is int c2 && c2 < 0;
				case BinaryOperatorType.LessOrEqual: return e.Compare(l, r) is int c3 && c3 <= 0;
				case BinaryOperatorType.GreaterOrEqual: return e.Compare(l, r) is int c4 && c4 >= 0;
				default: return Evaluation.Arithmetic(OperatorType, l, r);
			}
		}

		internal override void Write(StringBuilder sb)
		{
			WriteOperand(sb, LeftOperand);
			sb.Append(' ').Append(Texts[(int)OperatorType]).Append(' ');
			WriteOperand(sb, RightOperand);
		}
	}

	public enum UnaryOperatorType { Not, IsNull, Minus, Plus }

	public class UnaryOperator : CriteriaOperator
	{
		public CriteriaOperator Operand { get; set; }
		public UnaryOperatorType OperatorType { get; set; }

		public UnaryOperator() { }
		public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }

		internal override object Eval(Evaluation e, object source)
		{
			var v = Operand?.Eval(e, source);
			switch (OperatorType)
			{
				case UnaryOperatorType.Not: return !Evaluation.IsTrue(v);
				case UnaryOperatorType.IsNull: return v == null;
				case UnaryOperatorType.Minus: return Evaluation.Arithmetic(BinaryOperatorType.Minus, 0, v);
				default: return v;
			}
		}

		internal override void Write(StringBuilder sb)
		{
			if (OperatorType == UnaryOperatorType.IsNull) { WriteOperand(sb, Operand); sb.Append(" Is Null"); return; }
			sb.Append(OperatorType == UnaryOperatorType.Not ? "Not " : OperatorType == UnaryOperatorType.Minus ? "-" : "+");
			WriteOperand(sb, Operand);
		}
	}

	public class OperandProperty : CriteriaOperator
	{
		public string PropertyName { get; set; }

		public OperandProperty() { }
		public OperandProperty(string propertyName) { PropertyName = propertyName; }

		internal override object Eval(Evaluation e, object source)
		{
			if (PropertyName == "This") return source;
			return e.Descriptor.GetPropertyValue(source, new EvaluatorProperty(PropertyName));
		}

		internal override void Write(StringBuilder sb) => sb.Append('[').Append(PropertyName).Append(']');
	}

	public class OperandValue : CriteriaOperator
	{
		public object Value { get; set; }

		public OperandValue() { }
		public OperandValue(object value) { Value = value; }

		internal override object Eval(Evaluation e, object source) => Value;

		internal override void Write(StringBuilder sb)
		{
			switch (Value)
			{
				case null: sb.Append("null"); break;
				case string s: sb.Append('\'').Append(s.Replace("'", "''")).Append('\''); break;
				case char c: sb.Append('\'').Append(c == '\'' ? "''" : c.ToString()).Append("'c"); break;
				case bool b: sb.Append(b ? "True" : "False"); break;
				case DateTime d: sb.Append('#').Append(d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)).Append('#'); break;
				case Guid g: sb.Append('{').Append(g).Append('}'); break;
				case Enum en: sb.Append(Convert.ToInt64(en, CultureInfo.InvariantCulture)); break;
				case decimal m: sb.Append(m.ToString(CultureInfo.InvariantCulture)).Append('m'); break;
				case IFormattable f when Evaluation.IsNumber(Value): sb.Append(f.ToString(null, CultureInfo.InvariantCulture)); break;
				default: sb.Append('?'); break;
			}
		}
	}

	/// <summary>
	/// Only these functions are known, and any other name, a custom function included, makes the
	/// parser throw "unknown function", while the library has many more function types and supports
	/// custom functions.
	/// </summary>
	public enum FunctionOperatorType
	{
		Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat, Contains, StartsWith, EndsWith, Replace, ToStr,
		Now, Today, Abs, Round, Floor, Ceiling, Max, Min, CharIndex
	}

	public class FunctionOperator : CriteriaOperator
	{
		public FunctionOperatorType OperatorType { get; set; }
		public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();

		public FunctionOperator() { }
		public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
		public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands)
		{
			OperatorType = type;
			if (operands != null) Operands.AddRange(operands);
		}

		internal override object Eval(Evaluation e, object source) => e.Function(this, source);

		internal override void Write(StringBuilder sb)
		{
			sb.Append(OperatorType).Append('(');
			for (int i = 0; i < Operands.Count; i++)
			{
				if (i > 0) sb.Append(", ");
				WriteOperand(sb, Operands[i]);
			}
			sb.Append(')');
		}
	}

	public class InOperator : CriteriaOperator
	{
		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();

		public InOperator() { }
		public InOperator(CriteriaOperator left, params CriteriaOperator[] operands) : this(left, (IEnumerable<CriteriaOperator>)operands) { }
		public InOperator(CriteriaOperator left, IEnumerable<CriteriaOperator> operands)
		{
			LeftOperand = left;
			if (operands != null) Operands.AddRange(operands);
		}

		internal override object Eval(Evaluation e, object source)
		{
			var l = LeftOperand?.Eval(e, source);
			return Operands.Any(o => e.AreEqual(l, o?.Eval(e, source)));
		}

		internal override void Write(StringBuilder sb)
		{
			WriteOperand(sb, LeftOperand);
			sb.Append(" In (");
			for (int i = 0; i < Operands.Count; i++)
			{
				if (i > 0) sb.Append(", ");
				WriteOperand(sb, Operands[i]);
			}
			sb.Append(')');
		}
	}

	public enum Aggregate { Exists, Count, Max, Min, Avg, Sum }

	public class AggregateOperand : CriteriaOperator
	{
		public OperandProperty CollectionProperty { get; set; }
		public CriteriaOperator Condition { get; set; }
		public CriteriaOperator AggregatedExpression { get; set; }
		public Aggregate AggregateType { get; set; }

		public AggregateOperand() { }
		public AggregateOperand(OperandProperty collectionProperty, CriteriaOperator aggregatedExpression, Aggregate type, CriteriaOperator condition)
		{
			CollectionProperty = collectionProperty; AggregatedExpression = aggregatedExpression; AggregateType = type; Condition = condition;
		}

		internal override object Eval(Evaluation e, object source) => e.Aggregate(this, e.Descriptor.GetCollectionContexts(source, CollectionProperty?.PropertyName));

		internal override void Write(StringBuilder sb)
		{
			if (CollectionProperty != null)
			{
				CollectionProperty.Write(sb);
				sb.Append('[');
				Condition?.Write(sb);
				sb.Append("].");
			}
			sb.Append(AggregateType).Append('(');
			AggregatedExpression?.Write(sb);
			sb.Append(')');
		}
	}

	public class CriteriaParserException : Exception
	{
		public CriteriaParserException(string message) : base(message) { }
	}

	public class CriteriaCompilerException : Exception
	{
		public CriteriaCompilerException(string message) : base(message) { }
	}

	/// <summary>Recursive-descent parser of the criteria language.</summary>
	internal class CriteriaParser
	{
		readonly string fText;
		readonly object[] fParameters;
		int fPos, fParameterIndex;

		public CriteriaParser(string text, object[] parameters) { fText = text; fParameters = parameters ?? new object[0]; }

		public CriteriaOperator ParseAll()
		{
			var result = ParseOr();
			SkipWs();
			if (fPos < fText.Length) throw Error("unexpected '" + fText[fPos] + "'");
			return result;
		}

		Exception Error(string message) => new CriteriaParserException("Criteria parse error at " + fPos + ": " + message + " in \"" + fText + "\"");

		void SkipWs() { while (fPos < fText.Length && char.IsWhiteSpace(fText[fPos])) fPos++; }

		char Peek() { SkipWs(); return fPos < fText.Length ? fText[fPos] : '\0'; }

		bool Eat(string symbol)
		{
			SkipWs();
			if (string.CompareOrdinal(fText, fPos, symbol, 0, symbol.Length) != 0) return false;
			fPos += symbol.Length;
			return true;
		}

		void Expect(string symbol) { if (!Eat(symbol)) throw Error("'" + symbol + "' expected"); }

		bool EatWord(string word)
		{
			SkipWs();
			int end = fPos + word.Length;
			if (end > fText.Length || string.Compare(fText, fPos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
			if (end < fText.Length && IsWordChar(fText[end])) return false;
			fPos = end;
			return true;
		}

		static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';

		CriteriaOperator ParseOr()
		{
			var left = ParseAnd();
			while (EatWord("or") || Eat("||")) left = GroupOperator.Combine(GroupOperatorType.Or, new[] { left, ParseAnd() });
			return left;
		}

		CriteriaOperator ParseAnd()
		{
			var left = ParseNot();
			while (EatWord("and") || Eat("&&")) left = GroupOperator.Combine(GroupOperatorType.And, new[] { left, ParseNot() });
			return left;
		}

		CriteriaOperator ParseNot()
		{
			if (EatWord("not") || (Peek() == '!' && !(fPos + 1 < fText.Length && fText[fPos + 1] == '=') && Eat("!"))) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
			return ParseComparison();
		}

		CriteriaOperator ParseComparison()
		{
			var left = ParseAdditive();
			while (true)
			{
				BinaryOperatorType type;
				if (Eat("==") || Eat("=")) type = BinaryOperatorType.Equal;
				else if (Eat("<>") || Eat("!=")) type = BinaryOperatorType.NotEqual;
				else if (Eat("<=")) type = BinaryOperatorType.LessOrEqual;
				else if (Eat(">=")) type = BinaryOperatorType.GreaterOrEqual;
				else if (Eat("<")) type = BinaryOperatorType.Less;
				else if (Eat(">")) type = BinaryOperatorType.Greater;
				else if (EatWord("is"))
				{
					bool not = EatWord("not");
					if (!EatWord("null")) throw Error("'null' expected");
					var isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
					left = not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : (CriteriaOperator)isNull;
					continue;
				}
				else if (EatWord("in"))
				{
					Expect("(");
					var op = new InOperator(left);
					if (!Eat(")")) { do op.Operands.Add(ParseOr()); while (Eat(",")); Expect(")"); }
					left = op;
					continue;
				}
				else if (EatWord("between"))
				{
					Expect("("); var low = ParseOr(); Expect(","); var high = ParseOr(); Expect(")");
					// Between becomes an And of >= and <= that share the left operand. The library
					// builds a BetweenOperator instead, so ToString here gives two comparisons,
					// such as [A] >= 1 And [A] <= 5, where the library writes a Between.
					left = new GroupOperator(new BinaryOperator(left, low, BinaryOperatorType.GreaterOrEqual), new BinaryOperator(left, high, BinaryOperatorType.LessOrEqual));
					continue;
				}
				else return left;
				left = new BinaryOperator(left, ParseAdditive(), type);
			}
		}

		CriteriaOperator ParseAdditive()
		{
			var left = ParseMultiplicative();
			while (true)
			{
				if (Eat("+")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Plus);
				else if (Eat("-")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Minus);
				else return left;
			}
		}

		CriteriaOperator ParseMultiplicative()
		{
			var left = ParseUnary();
			while (true)
			{
				if (Eat("*")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Multiply);
				else if (Eat("/")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Divide);
				else if (Eat("%")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Modulo);
				else return left;
			}
		}

		CriteriaOperator ParseUnary()
		{
			if (Peek() == '-' && !(fPos + 1 < fText.Length && char.IsDigit(fText[fPos + 1]))) { fPos++; return new UnaryOperator(UnaryOperatorType.Minus, ParseUnary()); }
			if (Eat("+")) return ParseUnary();
			return ParsePrimary();
		}

		CriteriaOperator ParsePrimary()
		{
			char c = Peek();
			if (c == '\0') throw Error("operand expected");
			if (c == '(') { fPos++; var inner = ParseOr(); Expect(")"); return inner; }
			if (c == '?')
			{
				fPos++;
				if (fParameterIndex >= fParameters.Length) throw Error("too few parameters");
				var p = fParameters[fParameterIndex++];
				return p as CriteriaOperator ?? new OperandValue(p);
			}
			if (c == '\'') return new OperandValue(ReadString());
			if (c == '#') return new OperandValue(ReadDate());
			if (c == '{') return new OperandValue(ReadGuid());
			if (char.IsDigit(c) || c == '-' || c == '.') return new OperandValue(ReadNumber());
			if (c == '[') return ParsePathTail(ReadBracketName());
			if (IsWordChar(c) || c == '^')
			{
				string word = ReadWord();
				if (word.Equals("true", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
				if (word.Equals("false", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
				if (word.Equals("null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
				int dot = word.LastIndexOf('.');
				if (Peek() == '(') return dot > 0 ? ParseCall(word.Substring(dot + 1), new OperandProperty(word.Substring(0, dot))) : ParseCall(word, null);
				return ParsePathTail(word);
			}
			throw Error("unexpected '" + c + "'");
		}

		CriteriaOperator ParsePathTail(string path)
		{
			if (Peek() != '[')
			{
				if (Peek() == '.') { fPos++; return ParseCall(ReadWord(), new OperandProperty(path)); }
				return new OperandProperty(path);
			}
			fPos++;
			CriteriaOperator condition = Peek() == ']' ? null : ParseOr();
			Expect("]");
			var aggregate = new AggregateOperand(new OperandProperty(path), null, Aggregate.Exists, condition);
			if (Eat("."))
			{
				var call = ParseCall(ReadWord(), aggregate.CollectionProperty) as AggregateOperand ?? throw Error("aggregate expected");
				call.Condition = condition;
				return call;
			}
			return aggregate;
		}

		CriteriaOperator ParseCall(string name, OperandProperty collection)
		{
			Expect("(");
			var args = new List<CriteriaOperator>();
			if (!Eat(")")) { do args.Add(ParseOr()); while (Eat(",")); Expect(")"); }
			if (Enum.TryParse(name, true, out Aggregate aggregate) && (collection != null || args.Count <= 1))
				return new AggregateOperand(collection, args.FirstOrDefault(), aggregate, null);
			if (collection == null && Enum.TryParse(name, true, out FunctionOperatorType function))
				return new FunctionOperator(function, args);
			throw Error("unknown function '" + name + "'");
		}

		string ReadWord()
		{
			SkipWs();
			int start = fPos;
			while (fPos < fText.Length && (IsWordChar(fText[fPos]) || fText[fPos] == '.' || fText[fPos] == '^')) fPos++;
			if (start == fPos) throw Error("name expected");
			return fText.Substring(start, fPos - start).TrimEnd('.');
		}

		string ReadBracketName()
		{
			int end = fText.IndexOf(']', ++fPos);
			if (end < 0) throw Error("']' expected");
			var name = fText.Substring(fPos, end - fPos);
			fPos = end + 1;
			return name;
		}

		string ReadString()
		{
			var sb = new StringBuilder();
			fPos++;
			while (true)
			{
				if (fPos >= fText.Length) throw Error("unterminated string");
				char c = fText[fPos++];
				if (c == '\'')
				{
					if (fPos < fText.Length && fText[fPos] == '\'') { sb.Append('\''); fPos++; continue; }
					break;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		DateTime ReadDate()
		{
			int end = fText.IndexOf('#', ++fPos);
			if (end < 0) throw Error("'#' expected");
			var text = fText.Substring(fPos, end - fPos);
			fPos = end + 1;
			return DateTime.Parse(text, CultureInfo.InvariantCulture);
		}

		Guid ReadGuid()
		{
			int end = fText.IndexOf('}', fPos);
			if (end < 0) throw Error("'}' expected");
			var text = fText.Substring(fPos, end - fPos + 1);
			fPos = end + 1;
			return Guid.Parse(text);
		}

		object ReadNumber()
		{
			int start = fPos;
			if (fText[fPos] == '-') fPos++;
			while (fPos < fText.Length && (char.IsDigit(fText[fPos]) || fText[fPos] == '.')) fPos++;
			var text = fText.Substring(start, fPos - start);
			// Only the m suffix is read. Other numeric suffixes, which the library reads as other
			// number types, are left unread and stop the parse with an error.
			if (fPos < fText.Length && char.ToLowerInvariant(fText[fPos]) == 'm') { fPos++; return decimal.Parse(text, CultureInfo.InvariantCulture); }
			if (text.Contains(".")) return double.Parse(text, CultureInfo.InvariantCulture);
			if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int i)) return i;
			return long.Parse(text, CultureInfo.InvariantCulture);
		}
	}
}
