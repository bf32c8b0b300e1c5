// Stand-in for DevExpress XPO collections and LINQ (DevExpress.Xpo): XPBaseCollection, XPCollection,
// XPCollection<T> (query, association end or copy of another collection; Criteria, Filter, Sorting,
// TopReturnedObjects) and XPQuery<T> (LINQ over a session; TransformExpression turns a lambda into a criteria).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
	public class SortProperty
	{
		public SortProperty() { }
		public SortProperty(string propertyName, SortingDirection direction) : this(new OperandProperty(propertyName), direction) { }
		public SortProperty(CriteriaOperator property, SortingDirection direction) { Property = property; Direction = direction; }
		public CriteriaOperator Property { get; set; }
		public SortingDirection Direction { get; set; }
	}

	public class SortingCollection : List<SortProperty>
	{
		internal int Version { get; private set; }
		public new void Add(SortProperty property) { base.Add(property); Version++; }
		public new void AddRange(IEnumerable<SortProperty> properties) { base.AddRange(properties); Version++; }
		public new void Clear() { base.Clear(); Version++; }
	}

	public abstract class XPBaseCollection : IBindingList, ITypedList, IDisposable
	{
		readonly PersistentBase fOwner;
		readonly XPMemberInfo fOwnerMember;
		readonly IEnumerable fOriginal;
		readonly bool fLoadingEnabled = true;
		List<object> fItems, fView;
		int fViewStamp, fViewSorting;
		CriteriaOperator fCriteria, fFilter;
		SortingCollection fSorting = new SortingCollection();
		int fTop;

		protected XPBaseCollection(Session session, Type objectType, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior)
		{
			Session = session ?? XpoDefault.Session;
			ObjectType = objectType;
			fCriteria = criteria;
			Behavior = behavior;
		}

		protected XPBaseCollection(Session session, Type objectType, bool loadingEnabled) : this(session, objectType, null, PersistentCriteriaEvaluationBehavior.BeforeTransaction)
		{
			fLoadingEnabled = loadingEnabled;
			if (!loadingEnabled) fItems = new List<object>();
		}

		protected XPBaseCollection(Session session, Type objectType, IEnumerable original, CriteriaOperator criteria) : this(session, objectType, criteria, PersistentCriteriaEvaluationBehavior.InTransaction)
		{
			fOriginal = original ?? new object[0];
		}

		internal XPBaseCollection(Session session, Type objectType, PersistentBase owner, XPMemberInfo member) : this(session, objectType, null, PersistentCriteriaEvaluationBehavior.InTransaction)
		{
			fOwner = owner;
			fOwnerMember = member;
		}

		public Session Session { get; }
		public Type ObjectType { get; }
		public PersistentCriteriaEvaluationBehavior Behavior { get; }
		public string DisplayableProperties { get; set; }
		public bool IsLoaded => fItems != null;

		public CriteriaOperator Criteria
		{
			get => fCriteria;
			set { fCriteria = value; Unload(); }
		}

		/// <summary>A filter applied to the loaded objects without reloading them; a filter naming unknown members is refused.</summary>
		public CriteriaOperator Filter
		{
			get => fFilter;
			set
			{
				var old = fFilter;
				fFilter = value;
				Changed();
				try { _ = View; }
				catch (CriteriaCompilerException) { fFilter = old; Changed(); throw; }
			}
		}

		public SortingCollection Sorting
		{
			get => fSorting;
			set { fSorting = value ?? new SortingCollection(); Changed(); }
		}

		public int TopReturnedObjects
		{
			get => fTop;
			set { fTop = value; Changed(); }
		}

		XPMemberInfo BackReference => fOwnerMember?.GetAssociatedMember();

		IEnumerable<object> Load()
		{
			if (fOwner != null)
			{
				var back = BackReference;
				if (fOwnerMember.IsManyToMany) return Session.LinkedObjects(fOwner, fOwnerMember);
				if (back == null || !back.IsAssociation) return Enumerable.Empty<object>();
				return Session.VisibleObjects(ObjectType).Where(o => PersistentBase.SameObject(back.GetValue(o), fOwner));
			}
			if (fOriginal != null) return fOriginal.Cast<object>().Where(o => ObjectType.IsInstanceOfType(o) && Evaluation.Fit(fCriteria, o));
			if (!fLoadingEnabled) return Enumerable.Empty<object>();
			return Session.GetObjects(ObjectType, fCriteria, Behavior);
		}

		List<object> Items
		{
			get
			{
				if (fItems == null) { fItems = Load().ToList(); fView = null; }
				return fItems;
			}
		}

		/// <summary>The loaded objects as shown: without deleted ones, filtered, sorted and cut to TopReturnedObjects.</summary>
		internal List<object> View
		{
			get
			{
				if (fView != null && fViewStamp == Session.ChangeStamp && fViewSorting == fSorting.Version) return fView;
				fViewStamp = Session.ChangeStamp;
				fViewSorting = fSorting.Version;
				return fView = ComputeView();
			}
		}

		List<object> ComputeView()
		{
			IEnumerable<object> view = Items.Where(o => !(o is PersistentBase p && p.IsDeleted) && Evaluation.Fit(fFilter, o));
			if (fSorting.Count > 0)
			{
				var evaluation = new Evaluation(null, false);
				var list = view.ToList();
				list.Sort((a, b) =>
				{
					foreach (var s in fSorting)
					{
						object x = s.Property?.Eval(evaluation, a), y = s.Property?.Eval(evaluation, b);
						int c = x == null ? (y == null ? 0 : -1) : y == null ? 1 : evaluation.Compare(x, y) ?? string.CompareOrdinal(x.ToString(), y.ToString());
						if (c != 0) return s.Direction == SortingDirection.Descending ? -c : c;
					}
					return 0;
				});
				view = list;
			}
			if (fTop > 0) view = view.Take(fTop);
			return view.ToList();
		}

		void Changed()
		{
			fView = null;
		}

		internal void Unload()
		{
			if (fOriginal == null && (fLoadingEnabled || fOwner != null)) fItems = null;
			Changed();
		}

		internal void AddLoaded(object obj)
		{
			if (fItems != null && !fItems.Contains(obj)) { fItems.Add(obj); Changed(); }
		}

		internal void RemoveLoaded(object obj)
		{
			if (fItems != null && fItems.Remove(obj)) Changed();
		}

		internal void SetLoaded(IEnumerable<object> objects)
		{
			fItems = objects.ToList();
			Changed();
		}

		/// <summary>Adds the owner to, or takes it out of, the item's end of a many-to-many association; both objects are changed.</summary>
		void Relink(object item, bool add)
		{
			var other = (XPBaseCollection)BackReference.GetValue(item);
			other.Items.Remove(fOwner);
			if (add) other.Items.Add(fOwner);
			other.Changed();
			Session.MarkChanged(fOwner);
			Session.MarkChanged((PersistentBase)item);
		}

		public void Reload() => Unload();
		public void EnsureLoaded() => _ = Items;
		/// <summary>
		/// This does nothing in this stub, and ResumeChangedEvents only drops the cached view. In
		/// DevExpress, this pair holds back the collection's change notifications and then raises
		/// them again.
		/// </summary>
		public void SuspendChangedEvents() { }
		public void ResumeChangedEvents() => Changed();

		public int Count => View.Count;
		public object BaseIndexer(int index) => View[index];
		public int BaseIndexOf(object value) => View.IndexOf(value);

		public int BaseAdd(object newObject)
		{
			if (newObject == null) return -1;
			var back = BackReference;
			if (fOwner != null && back != null && back.IsAssociation && !PersistentBase.SameObject(back.GetValue(newObject), fOwner))
			{
				var old = back.GetValue(newObject);
				back.SetValue(newObject, fOwner);
				Session.SyncAssociation((PersistentBase)newObject, back, old, fOwner);
				Session.MarkChanged((PersistentBase)newObject);
			}
			if (fOwnerMember?.IsManyToMany == true && !Items.Contains(newObject)) Relink(newObject, true);
			if (!Items.Contains(newObject)) Items.Add(newObject);
			Changed();
			return View.IndexOf(newObject);
		}

		public bool BaseRemove(object theObject)
		{
			var back = BackReference;
			if (fOwner != null && back != null && back.IsAssociation && PersistentBase.SameObject(back.GetValue(theObject), fOwner))
			{
				back.SetValue(theObject, null);
				Session.MarkChanged((PersistentBase)theObject);
			}
			if (fOwnerMember?.IsManyToMany == true && Items.Contains(theObject)) Relink(theObject, false);
			bool removed = Items.Remove(theObject);
			Changed();
			return removed;
		}

		public void BaseAddRange(IEnumerable objects)
		{
			foreach (var o in objects.Cast<object>().ToList()) BaseAdd(o);
		}

		public IEnumerator GetEnumerator() => View.GetEnumerator();

		public void Dispose() { }

		object IList.this[int index] { get => BaseIndexer(index); set => throw new NotSupportedException(); }
		bool IList.IsReadOnly => false;
		bool IList.IsFixedSize => false;
		object ICollection.SyncRoot => this;
		bool ICollection.IsSynchronized => false;
		int IList.Add(object value) => BaseAdd(value);
		void IList.Clear() { foreach (var o in View) BaseRemove(o); }
		bool IList.Contains(object value) => View.Contains(value);
		int IList.IndexOf(object value) => BaseIndexOf(value);
		void IList.Insert(int index, object value) => BaseAdd(value);
		void IList.Remove(object value) => BaseRemove(value);
		void IList.RemoveAt(int index) => BaseRemove(BaseIndexer(index));
		void ICollection.CopyTo(Array array, int index) => ((ICollection)View).CopyTo(array, index);
		// Bound as a list: a new row is a new object of the collection's class in its session; no notification, sorting or search of its own.
		bool IBindingList.AllowEdit => true;
		bool IBindingList.AllowNew => !ObjectType.IsAbstract && ObjectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Session) }, null) != null;
		bool IBindingList.AllowRemove => true;
		/// <summary>
		/// This stub never raises ListChanged, because the event's add and remove bodies are empty.
		/// A bound control therefore learns of added or removed objects only by reading the list
		/// again. The DevExpress collection raises ListChanged for these changes.
		/// </summary>
		bool IBindingList.SupportsChangeNotification => false;
		bool IBindingList.SupportsSearching => false;
		bool IBindingList.SupportsSorting => false;
		bool IBindingList.IsSorted => false;
		PropertyDescriptor IBindingList.SortProperty => null;
		ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
		event ListChangedEventHandler IBindingList.ListChanged { add { } remove { } }
		// Rows are described by the properties of the collection's class.
		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors) => TypeDescriptor.GetProperties(ObjectType);
		string ITypedList.GetListName(PropertyDescriptor[] listAccessors) => ObjectType.Name;
		object IBindingList.AddNew() { var o = Activator.CreateInstance(ObjectType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { Session }, null); BaseAdd(o); return o; }
		void IBindingList.AddIndex(PropertyDescriptor property) { }
		void IBindingList.RemoveIndex(PropertyDescriptor property) { }
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) => throw new NotSupportedException();
		void IBindingList.RemoveSort() => throw new NotSupportedException();
		int IBindingList.Find(PropertyDescriptor property, object key) => throw new NotSupportedException();
	}

	public class XPCollection : XPBaseCollection
	{
		public XPCollection() : base(XpoDefault.Session, typeof(object), false) { }
		public XPCollection(Type objectType) : base(XpoDefault.Session, objectType, null, PersistentCriteriaEvaluationBehavior.BeforeTransaction) { }
		public XPCollection(PersistentCriteriaEvaluationBehavior behavior, Session session, Type objectType, CriteriaOperator criteria)
			: base(session, objectType, criteria, behavior) { }
		public XPCollection(Session session, Type objectType, IEnumerable originalCollection) : base(session, objectType, originalCollection, null) { }
		internal XPCollection(Session session, PersistentBase owner, XPMemberInfo member) : base(session, member.CollectionElementType ?? typeof(object), owner, member) { }
	}

	public class XPCollection<T> : XPBaseCollection, IList<T>
	{
		public XPCollection() : base(XpoDefault.Session, typeof(T), null, PersistentCriteriaEvaluationBehavior.BeforeTransaction) { }
		public XPCollection(Session session, bool loadingEnabled) : base(session, typeof(T), loadingEnabled) { }
		public XPCollection(Session session, CriteriaOperator criteria, params SortProperty[] sortProperties)
			: base(session, typeof(T), criteria, PersistentCriteriaEvaluationBehavior.BeforeTransaction) { Sorting.AddRange(sortProperties); }
		public XPCollection(PersistentCriteriaEvaluationBehavior behavior, Session session, CriteriaOperator criteria)
			: base(session, typeof(T), criteria, behavior) { }
		public XPCollection(Session session, IEnumerable originalCollection) : base(session, typeof(T), originalCollection, null) { }
		public XPCollection(Session session, XPBaseCollection originalCollection) : base(session, typeof(T), originalCollection, null) { }
		public XPCollection(XPBaseCollection originalCollection) : base(originalCollection.Session, typeof(T), originalCollection, null) { }
		internal XPCollection(Session session, PersistentBase owner, XPMemberInfo member) : base(session, typeof(T), owner, member) { }

		public T this[int index]
		{
			get => (T)BaseIndexer(index);
			set => throw new NotSupportedException();
		}

		public void Add(T newObject) => BaseAdd(newObject);
		public void AddRange(IEnumerable<T> objects) => BaseAddRange(objects);
		public bool Remove(T theObject) => BaseRemove(theObject);
		public bool Contains(T theObject) => BaseIndexOf(theObject) >= 0;
		public int IndexOf(T theObject) => BaseIndexOf(theObject);
		public new IEnumerator<T> GetEnumerator() => View.Cast<T>().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => base.GetEnumerator();

		bool ICollection<T>.IsReadOnly => false;
		void ICollection<T>.Clear() { foreach (var o in View.Cast<T>().ToList()) Remove(o); }
		void ICollection<T>.CopyTo(T[] array, int arrayIndex) => View.Cast<T>().ToList().CopyTo(array, arrayIndex);
		void IList<T>.Insert(int index, T item) => Add(item);
		void IList<T>.RemoveAt(int index) => Remove(this[index]);
	}

	internal interface IXPQuerySource
	{
		Expression Snapshot();
	}

	public class XPQuery<T> : IOrderedQueryable<T>, IQueryProvider, IXPQuerySource
	{
		readonly Session fSession;
		readonly bool fInTransaction;

		public XPQuery(Session session) : this(session, false) { }
		public XPQuery(Session session, bool inTransaction) { fSession = session ?? XpoDefault.Session; fInTransaction = inTransaction; }

		public Type ElementType => typeof(T);
		public Expression Expression => Expression.Constant(this);
		public IQueryProvider Provider => this;

		/// <summary>
		/// Every enumeration loads all objects of T from the session. Queries built on it run in
		/// memory through EnumerableQuery, on a list snapshot taken by Snapshot. DevExpress's
		/// XPQuery turns the LINQ expression into a query that the data store runs.
		/// </summary>
		IEnumerable<T> Objects => fSession.GetObjects(typeof(T), null, fInTransaction ? PersistentCriteriaEvaluationBehavior.InTransaction : PersistentCriteriaEvaluationBehavior.BeforeTransaction).Cast<T>();

		Expression IXPQuerySource.Snapshot() => Expression.Constant(Objects.ToList().AsQueryable(), typeof(IQueryable<T>));

		public IEnumerator<T> GetEnumerator() => Objects.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		IQueryable<TElement> IQueryProvider.CreateQuery<TElement>(Expression expression) => new EnumerableQuery<TElement>(Rewrite(expression));
		IQueryable IQueryProvider.CreateQuery(Expression expression)
		{
			var rewritten = Rewrite(expression);
			var element = rewritten.Type.GetInterfaces().Concat(new[] { rewritten.Type }).First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
			return (IQueryable)Activator.CreateInstance(typeof(EnumerableQuery<>).MakeGenericType(element), rewritten);
		}
		TResult IQueryProvider.Execute<TResult>(Expression expression) => ((IQueryProvider)new EnumerableQuery<T>(new T[0])).Execute<TResult>(Rewrite(expression));
		object IQueryProvider.Execute(Expression expression) => ((IQueryProvider)new EnumerableQuery<T>(new T[0])).Execute(Rewrite(expression));

		static Expression Rewrite(Expression expression) => new SourceRewriter().Visit(expression);

		sealed class SourceRewriter : ExpressionVisitor
		{
			protected override Expression VisitConstant(ConstantExpression node) => node.Value is IXPQuerySource source ? source.Snapshot() : node;
		}

		public static CriteriaOperator TransformExpression(Session session, Expression<Func<T, bool>> expression) => LambdaCriteria.Convert(expression.Body, expression.Parameters[0]);
	}

	/// <summary>Turns a lambda body into a criteria: member paths of the parameter become properties, anything else values.</summary>
	internal static class LambdaCriteria
	{
		public static CriteriaOperator Convert(Expression e, ParameterExpression parameter)
		{
			switch (e)
			{
				case UnaryExpression u when u.NodeType == ExpressionType.Not: return new UnaryOperator(UnaryOperatorType.Not, Convert(u.Operand, parameter));
				case UnaryExpression u when u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked: return Convert(u.Operand, parameter);
				case BinaryExpression b when b.NodeType == ExpressionType.AndAlso || b.NodeType == ExpressionType.And:
					return GroupOperator.Combine(GroupOperatorType.And, new[] { Convert(b.Left, parameter), Convert(b.Right, parameter) });
				case BinaryExpression b when b.NodeType == ExpressionType.OrElse || b.NodeType == ExpressionType.Or:
					return GroupOperator.Combine(GroupOperatorType.Or, new[] { Convert(b.Left, parameter), Convert(b.Right, parameter) });
				case BinaryExpression b when b.NodeType == ExpressionType.Coalesce:
					return new FunctionOperator(FunctionOperatorType.IsNull, Convert(b.Left, parameter), Convert(b.Right, parameter));
				case BinaryExpression b when Binary.ContainsKey(b.NodeType):
					var left = Convert(b.Left, parameter);
					var right = Convert(b.Right, parameter);
					if (b.NodeType == ExpressionType.Equal && right is OperandValue rv && rv.Value == null) return new UnaryOperator(UnaryOperatorType.IsNull, left);
					if (b.NodeType == ExpressionType.NotEqual && right is OperandValue nv && nv.Value == null) return new UnaryOperator(UnaryOperatorType.Not, new UnaryOperator(UnaryOperatorType.IsNull, left));
					return new BinaryOperator(left, right, Binary[b.NodeType]);
				case ConditionalExpression c:
					return new FunctionOperator(FunctionOperatorType.Iif, Convert(c.Test, parameter), Convert(c.IfTrue, parameter), Convert(c.IfFalse, parameter));
				case MemberExpression m when Path(m, parameter) is string path: return new OperandProperty(path);
				case ParameterExpression p when p == parameter: return new OperandProperty("This");
				case MethodCallExpression call when call.Object != null && call.Object.Type == typeof(string) && Uses(call, parameter)
					&& Enum.TryParse(call.Method.Name, out FunctionOperatorType function):
					return new FunctionOperator(function, new[] { call.Object }.Concat(call.Arguments).Select(a => Convert(a, parameter)));
			}
			if (Uses(e, parameter)) throw new NotSupportedException("The expression cannot be turned into a criteria: " + e);
			return new OperandValue(Expression.Lambda(e).Compile().DynamicInvoke());
		}

		static readonly Dictionary<ExpressionType, BinaryOperatorType> Binary = new Dictionary<ExpressionType, BinaryOperatorType>
		{
			{ ExpressionType.Equal, BinaryOperatorType.Equal }, { ExpressionType.NotEqual, BinaryOperatorType.NotEqual },
			{ ExpressionType.GreaterThan, BinaryOperatorType.Greater }, { ExpressionType.GreaterThanOrEqual, BinaryOperatorType.GreaterOrEqual },
			{ ExpressionType.LessThan, BinaryOperatorType.Less }, { ExpressionType.LessThanOrEqual, BinaryOperatorType.LessOrEqual },
			{ ExpressionType.Add, BinaryOperatorType.Plus }, { ExpressionType.Subtract, BinaryOperatorType.Minus },
			{ ExpressionType.Multiply, BinaryOperatorType.Multiply }, { ExpressionType.Divide, BinaryOperatorType.Divide }, { ExpressionType.Modulo, BinaryOperatorType.Modulo },
		};

		static string Path(MemberExpression m, ParameterExpression parameter)
		{
			var names = new List<string>();
			Expression current = m;
			while (current is MemberExpression member) { names.Insert(0, member.Member.Name); current = member.Expression; }
			while (current is UnaryExpression u && u.NodeType == ExpressionType.Convert) current = u.Operand;
			return current == parameter ? string.Join(".", names) : null;
		}

		static bool Uses(Expression e, ParameterExpression parameter)
		{
			var finder = new ParameterFinder(parameter);
			finder.Visit(e);
			return finder.Found;
		}

		sealed class ParameterFinder : ExpressionVisitor
		{
			readonly ParameterExpression fParameter;
			public ParameterFinder(ParameterExpression parameter) { fParameter = parameter; }
			public bool Found;
			protected override Expression VisitParameter(ParameterExpression node)
			{
				if (node == fParameter) Found = true;
				return node;
			}
		}
	}
}
