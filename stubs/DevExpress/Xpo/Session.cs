// Stand-in for DevExpress XPO sessions (DevExpress.Xpo): Session (writes through on Save/Delete), UnitOfWork
// (tracks new, changed and deleted objects and writes them on CommitChanges) and NestedUnitOfWork (commits into
// its parent). Each session has its own identity map and materializes objects from the in-memory store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
	public enum PersistentCriteriaEvaluationBehavior { BeforeTransaction, InTransaction }

	internal sealed class RefComparer : IEqualityComparer<object>
	{
		public static readonly RefComparer Instance = new RefComparer();
		public new bool Equals(object x, object y) => ReferenceEquals(x, y);
		public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
	}

	public class Session : IDisposable, ISessionProvider, IDataLayerProvider
	{
		readonly Dictionary<(Type, object), PersistentBase> fMap = new Dictionary<(Type, object), PersistentBase>();
		internal readonly List<PersistentBase> fChanged = new List<PersistentBase>();
		readonly List<PersistentBase> fNew = new List<PersistentBase>();
		readonly HashSet<object> fChangedSet = new HashSet<object>(RefComparer.Instance);
		readonly Session fParent;
		bool fLoadNext;
		Session fSnapshot;
		int fSnapshotVersion = -1;

		public Session() : this(XpoDefault.DefaultLayer) { }

		public Session(IDataLayer layer)
		{
			DataLayer = layer ?? XpoDefault.DefaultLayer;
		}

		internal Session(Session parent) : this(parent.DataLayer) { fParent = parent; }

		public IDataLayer DataLayer { get; }
		public string ConnectionString => DataLayer.ConnectionString;
		public AutoCreateOption AutoCreateOption => DataLayer.AutoCreateOption;
		/// <summary>
		/// Always true in this stub, while XPO's IsConnected reports whether the session is
		/// actually connected to its data store.
		/// </summary>
		public bool IsConnected => true;
		public bool IsObjectsSaving { get; private set; }
		public bool IsDisposed { get; private set; }
		internal int ChangeStamp;
		internal MemoryStore Store => ((BaseDataLayer)DataLayer).Store;
		internal virtual bool TrackChanges => false;
		Session ISessionProvider.Session => this;

		public event EventHandler Disposed;

		internal bool IsObjectsLoading
		{
			get
			{
				bool loading = fLoadNext;
				fLoadNext = false;
				return loading;
			}
		}

		/// <summary>
		/// Empty here, while XPO's Connect opens the connection to the data store behind the
		/// session.
		/// </summary>
		public void Connect() { }
		/// <summary>
		/// Empty here, while XPO's UpdateSchema creates or updates the database tables of the
		/// persistent classes. The in-memory store needs no schema.
		/// </summary>
		public void UpdateSchema() { }

		#region Identity map and materialization

		internal PersistentBase CreateObject(Type type) => (PersistentBase)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);

		internal void RegisterNew(PersistentBase obj)
		{
			var key = obj.ClassInfo.KeyProperty;
			var value = key.GetValue(obj);
			if (key.IsAutoGenerate || Equals(value, key.MemberType.IsValueType ? Activator.CreateInstance(key.MemberType) : null)) key.SetValue(obj, Store.NextKey(obj.ClassInfo.KeyRoot, key.MemberType));
			obj.fIsNew = true;
			fMap[obj.IdentityKey] = obj;
			fNew.Add(obj);
			MarkChanged(obj);
		}

		PersistentBase CreateLoading(Type type, object key)
		{
			fLoadNext = true;
			PersistentBase obj;
			try { obj = CreateObject(type); }
			finally { fLoadNext = false; }
			obj.ClassInfo.KeyProperty.SetValue(obj, key);
			fMap[obj.IdentityKey] = obj;
			return obj;
		}

		PersistentBase Materialize((Type, object) id, Row row)
		{
			var obj = CreateLoading(row.Type, id.Item2);
			obj.fLoadedVersion = row.Version;
			obj.DoLoading();
			Assign(obj, row);
			obj.IsLoading = false;
			obj.DoLoaded();
			return obj;
		}

		void Assign(PersistentBase obj, Row row)
		{
			obj.IsLoading = true;
			foreach (var member in obj.ClassInfo.PersistentProperties)
				if (row.Values.TryGetValue(member.MappingField, out var value))
				{
					var old = member.GetValue(obj);
					var v = value is Ref r ? GetObjectByKey(r.Type, r.Key) : value is byte[] bytes ? bytes.Clone() : value;
					member.SetValue(obj, v);
					if (member.IsAssociation && !ReferenceEquals(old, v)) SyncAssociation(obj, member, old, v);
				}
		}

		internal Row Snapshot(PersistentBase obj)
		{
			var values = new Dictionary<string, object>();
			foreach (var member in obj.ClassInfo.PersistentProperties)
			{
				var v = member.GetValue(obj);
				values[member.MappingField] = v is PersistentBase p ? new Ref(p.GetType(), p.Key) : v is byte[] bytes ? bytes.Clone() : v;
			}
			foreach (var list in obj.ClassInfo.AssociationLists.Where(l => l.IsManyToMany))
				values[list.Name] = ((IEnumerable)list.GetValue(obj)).Cast<PersistentBase>().Select(p => new Ref(p.GetType(), p.Key)).ToArray();
			return new Row { Type = obj.GetType(), Values = values, Version = obj.fLoadedVersion };
		}

		Row SourceRow((Type, object) id)
		{
			if (fParent == null)
				lock (Store) return Store.Rows.TryGetValue(id, out var row) ? row : null;
			var p = fParent.GetObject(id);
			return p == null || p.IsDeleted ? null : fParent.Snapshot(p);
		}

		IEnumerable<(Type, object)> SourceIds(Type type)
		{
			if (fParent != null) return fParent.VisibleObjects(type).Select(o => o.IdentityKey).ToList();
			lock (Store) return Store.RowsOf(type).Select(r => r.Key).ToList();
		}

		PersistentBase GetObject((Type, object) id)
		{
			if (fMap.TryGetValue(id, out var obj) && obj.IdentityKey.Equals(id)) return obj;
			obj = fNew.FirstOrDefault(o => o.fIsNew && o.IdentityKey.Equals(id));
			if (obj != null) return fMap[id] = obj;
			var row = SourceRow(id);
			return row == null ? null : Materialize(id, row);
		}

		/// <summary>The objects of a type as this session sees them, with its own uncommitted changes.</summary>
		internal List<PersistentBase> VisibleObjects(Type type)
		{
			var result = new List<PersistentBase>();
			var seen = new HashSet<object>(RefComparer.Instance);
			foreach (var id in SourceIds(type))
			{
				var obj = GetObject(id);
				if (obj != null && !obj.IsDeleted && type.IsInstanceOfType(obj) && seen.Add(obj)) result.Add(obj);
			}
			foreach (var obj in fNew.ToList())
				if (obj.fIsNew && !obj.IsDeleted && type.IsInstanceOfType(obj) && seen.Add(obj)) result.Add(obj);
			return result;
		}

		/// <summary>The objects that an object's many-to-many end links to, as its committed (or parent's) state keeps them.</summary>
		internal IEnumerable<object> LinkedObjects(PersistentBase owner, XPMemberInfo list)
		{
			var row = owner.fIsNew ? null : SourceRow(owner.IdentityKey);
			if (row == null || !row.Values.TryGetValue(list.Name, out var links)) return Enumerable.Empty<object>();
			return ((Ref[])links).Select(r => GetObjectByKey(r.Type, r.Key)).Where(o => o != null);
		}

		internal List<PersistentBase> GetObjects(Type type, CriteriaOperator criteria, PersistentCriteriaEvaluationBehavior behavior)
		{
			if (behavior == PersistentCriteriaEvaluationBehavior.InTransaction)
				return VisibleObjects(type).Where(o => Evaluation.Fit(criteria, o)).ToList();
			Session view = fParent;
			if (view == null)
			{
				lock (Store)
					if (fSnapshot == null || fSnapshotVersion != Store.Version)
					{
						fSnapshot = new Session(DataLayer);
						fSnapshotVersion = Store.Version;
					}
				view = fSnapshot;
			}
			return view.GetObjects(type, criteria, PersistentCriteriaEvaluationBehavior.InTransaction)
				.Select(o => GetObject(o.IdentityKey)).Where(o => o != null && !o.IsDeleted).ToList();
		}

		static object ConvertKey(object key, Type keyType)
		{
			if (key == null || keyType.IsInstanceOfType(key)) return key;
			if (key is PersistentBase p) return p.Key;
			if (keyType == typeof(Guid)) return Guid.Parse(key.ToString());
			return Convert.ChangeType(key, keyType);
		}

		#endregion

		#region Association upkeep

		internal void SyncAssociation(PersistentBase obj, XPMemberInfo member, object oldValue, object newValue)
		{
			var list = member.GetAssociatedMember();
			if (list == null || !list.IsAssociationList) return;
			(oldValue as PersistentBase)?.LoadedCollection(list.Name)?.RemoveLoaded(obj);
			(newValue as PersistentBase)?.LoadedCollection(list.Name)?.AddLoaded(obj);
		}

		internal void MarkChanged(PersistentBase obj)
		{
			if (TrackChanges && fChangedSet.Add(obj)) fChanged.Add(obj);
		}

		#endregion

		#region Objects by key and criteria

		public T GetObjectByKey<T>(object key) => (T)GetObjectByKey(typeof(T), key);
		public T GetObjectByKey<T>(object key, bool alwaysGetFromDb) => (T)GetObjectByKey(typeof(T), key, alwaysGetFromDb);
		public object GetObjectByKey(XPClassInfo classInfo, object key) => GetObjectByKey(classInfo.ClassType, key);
		public object GetObjectByKey(XPClassInfo classInfo, object key, bool alwaysGetFromDb) => GetObjectByKey(classInfo.ClassType, key, alwaysGetFromDb);
		public object GetObjectByKey(Type type, object key) => GetObjectByKey(type, key, false);

		public object GetObjectByKey(Type type, object key, bool alwaysGetFromDb)
		{
			var info = XPClassInfo.Get(type);
			key = ConvertKey(key, info.KeyProperty.MemberType);
			if (key == null) return null;
			var obj = GetObject((info.KeyRoot, key));
			if (obj != null && alwaysGetFromDb && !obj.fIsNew) Reload(obj);
			return type.IsInstanceOfType(obj) ? obj : null;
		}

		public T FindObject<T>(CriteriaOperator criteria) => (T)FindObject(typeof(T), criteria);
		public T FindObject<T>(PersistentCriteriaEvaluationBehavior behavior, CriteriaOperator criteria) => (T)FindObject(behavior, typeof(T), criteria);
		public object FindObject(Type type, CriteriaOperator criteria) => FindObject(PersistentCriteriaEvaluationBehavior.BeforeTransaction, type, criteria);
		public object FindObject(PersistentCriteriaEvaluationBehavior behavior, Type type, CriteriaOperator criteria)
			=> GetObjects(type, criteria, behavior).FirstOrDefault();

		public XPQuery<T> Query<T>() => new XPQuery<T>(this);

		public bool IsNewObject(object obj) => obj is PersistentBase p && p.fIsNew;
		public ICollection GetObjectsToSave() => fChanged.Where(o => !o.IsDeleted).ToList();

		public object Evaluate(Type objType, CriteriaOperator expression, CriteriaOperator criteria)
		{
			var evaluation = new Evaluation(null, false);
			if (expression is AggregateOperand aggregate && aggregate.CollectionProperty == null)
				return evaluation.Aggregate(aggregate, GetObjects(objType, criteria, PersistentCriteriaEvaluationBehavior.BeforeTransaction));
			return expression?.Eval(evaluation, null);
		}

		#endregion

		#region Save, delete, reload

		public virtual void Save(object obj)
		{
			var p = (PersistentBase)obj;
			if (TrackChanges) { MarkChanged(p); return; }
			p.IsSaving = true;
			try { p.DoSaving(); Write(new List<PersistentBase> { p }); }
			finally { p.IsSaving = false; }
			p.DoSaved();
		}

		public virtual void Delete(object obj)
		{
			var p = obj as PersistentBase;
			if (p == null || p.IsDeleted) return;
			p.DoDeleting();
			var touched = new List<PersistentBase> { p };
			var info = p.ClassInfo;
			foreach (var list in info.AssociationLists)
			{
				var items = ((IEnumerable)list.GetValue(p))?.Cast<PersistentBase>().ToList() ?? new List<PersistentBase>();
				var back = list.GetAssociatedMember();
				foreach (var item in items)
				{
					if (list.IsAggregated) Delete(item);
					else if (back != null && back.IsAssociation && PersistentBase.SameObject(back.GetValue(item), p))
					{
						back.SetValue(item, null);
						MarkChanged(item);
						touched.Add(item);
					}
				}
			}
			foreach (var member in info.PersistentProperties)
			{
				if (!(member.GetValue(p) is PersistentBase owner)) continue;
				if (member.IsAssociation) SyncAssociation(p, member, owner, null);
				if (member.IsAggregated) Delete(owner);
			}
			p.IsDeleted = true;
			ChangeStamp++;
			MarkChanged(p);
			if (!TrackChanges) Write(touched);
			p.DoDeleted();
		}

		public void Delete(ICollection objects)
		{
			foreach (var o in objects.Cast<object>().ToList()) Delete(o);
		}

		public void Reload(object obj) => Reload(obj, false);

		public void Reload(object obj, bool forceAggregatesReload)
		{
			var p = (PersistentBase)obj;
			ChangeStamp++;
			fChangedSet.Remove(p);
			fChanged.Remove(p);
			var row = p.fIsNew ? null : SourceRow(p.IdentityKey);
			if (row == null)
			{
				fMap.Remove(p.IdentityKey);
				p.IsDeleted = true;
				return;
			}
			p.IsDeleted = false;
			p.fLoadedVersion = row.Version;
			Assign(p, row);
			p.IsLoading = false;
			p.ResetCollections();
			p.DoLoaded();
		}

		/// <summary>Writes objects into the store (root session) or into the parent session (nested unit).</summary>
		internal void Write(List<PersistentBase> objects)
		{
			objects = objects.Where(o => !(o.fIsNew && o.IsDeleted)).ToList();
			if (fParent != null) { fParent.Merge(objects, this); return; }
			var store = Store;
			lock (store)
			{
				var rows = new Dictionary<(Type, object), Row>();
				foreach (var o in objects)
				{
					var id = o.IdentityKey;
					store.Rows.TryGetValue(id, out var existing);
					if (o.fIsNew ? existing != null : (existing == null ? !o.IsDeleted : existing.Version != o.fLoadedVersion)) throw new LockingException();
					rows[id] = o.IsDeleted ? null : Snapshot(o);
				}
				CheckUnique(store, objects, rows);
				foreach (var pair in rows)
				{
					if (pair.Value == null) { store.Rows.Remove(pair.Key); continue; }
					store.Rows.TryGetValue(pair.Key, out var existing);
					pair.Value.Version = (existing?.Version ?? 0) + 1;
					store.Rows[pair.Key] = pair.Value;
				}
				store.Version++;
				foreach (var o in objects)
				{
					if (o.IsDeleted) { fMap.Remove(o.IdentityKey); continue; }
					o.fLoadedVersion = rows[o.IdentityKey].Version;
					o.fIsNew = false;
					fMap[o.IdentityKey] = o;
				}
				fNew.RemoveAll(o => !o.fIsNew || o.IsDeleted);
			}
		}

		static void CheckUnique(MemoryStore store, List<PersistentBase> objects, Dictionary<(Type, object), Row> rows)
		{
			foreach (var group in objects.Where(o => !o.IsDeleted).GroupBy(o => o.ClassInfo))
				foreach (var member in group.Key.PersistentProperties.Where(m => m.IsUnique))
				{
					var root = group.Key.KeyRoot;
					var taken = store.Rows.Where(r => r.Key.Item1 == root && !rows.ContainsKey(r.Key) && r.Value.Values.ContainsKey(member.MappingField))
						.Select(r => r.Value.Values[member.MappingField])
						.Concat(rows.Where(r => r.Key.Item1 == root && r.Value != null && r.Value.Values.ContainsKey(member.MappingField) && !group.Any(o => o.IdentityKey.Equals(r.Key))).Select(r => r.Value.Values[member.MappingField]))
						.ToList();
					foreach (var o in group)
					{
						var value = rows[o.IdentityKey].Values[member.MappingField];
						if (value == null) continue;
						if (taken.Any(t => Equals(t is Ref r ? r.Key : t, value is Ref v ? v.Key : value)))
							throw new ConstraintViolationException("INSERT/UPDATE " + group.Key.TableName, member.MappingField + " = " + value, null);
						taken.Add(value);
					}
				}
		}

		/// <summary>Takes the committed objects of a nested unit into this session.</summary>
		void Merge(List<PersistentBase> objects, Session nested)
		{
			foreach (var o in objects.Where(o => !o.IsDeleted && GetObject(o.IdentityKey) == null))
			{
				var created = CreateLoading(o.GetType(), o.Key);
				created.IsLoading = false;
				created.fIsNew = true;
				fNew.Add(created);
				MarkChanged(created);
			}
			foreach (var o in objects)
			{
				var target = GetObject(o.IdentityKey);
				if (target == null) continue;
				if (o.IsDeleted) { Delete(target); continue; }
				foreach (var member in o.ClassInfo.PersistentProperties)
				{
					var v = member.GetValue(o);
					if (v is PersistentBase p) v = GetObject(p.IdentityKey);
					var old = member.GetValue(target);
					if (Equals(old, v)) continue;
					member.SetValue(target, v);
					if (member.IsAssociation) SyncAssociation(target, member, old, v);
				}
				foreach (var list in o.ClassInfo.AssociationLists.Where(l => l.IsManyToMany))
					if (o.LoadedCollection(list.Name) is XPBaseCollection links)
						((XPBaseCollection)list.GetValue(target)).SetLoaded(links.View.Select(x => GetObject(((PersistentBase)x).IdentityKey)).Where(x => x != null));
				MarkChanged(target);
			}
			if (!TrackChanges) Write(objects.Select(o => GetObject(o.IdentityKey)).Where(o => o != null).ToList());
			foreach (var o in objects) o.fIsNew = false;
			nested.fNew.RemoveAll(o => !o.fIsNew || o.IsDeleted);
		}

		#endregion

		#region Raw SQL over the in-memory store

		static readonly Regex fSql = new Regex(@"^\s*(?<verb>SELECT\s+\*|DELETE)\s+FROM\s+(\[?dbo\]?\.)?\[?(?<table>\w+)\]?(\s+WHERE\s+\[?(?<column>\w+)\]?\s*=\s*(?<param>@\w+))?\s*;?\s*$", RegexOptions.IgnoreCase);

		public SelectedData ExecuteQuery(string sql) => ExecuteQuery(sql, new QueryParameterCollection());
		public SelectedData ExecuteQuery(string sql, string[] parameterNames, object[] parameterValues) => (SelectedData)RunSql(sql, parameterNames, parameterValues);
		public SelectedData ExecuteQuery(string sql, QueryParameterCollection parameters) => (SelectedData)RunSql(sql, null, parameters.Select(p => p.Value).ToArray());
		public int ExecuteNonQuery(string sql) => ExecuteNonQuery(sql, new QueryParameterCollection());
		public int ExecuteNonQuery(string sql, string[] parameterNames, object[] parameterValues) => (int)RunSql(sql, parameterNames, parameterValues);
		public int ExecuteNonQuery(string sql, QueryParameterCollection parameters) => (int)RunSql(sql, null, parameters.Select(p => p.Value).ToArray());
		public object ExecuteScalar(string sql) => ExecuteQuery(sql).ResultSet[0].Rows.FirstOrDefault()?.Values[0];

		object RunSql(string sql, string[] names, object[] values)
		{
			var m = fSql.Match(sql ?? string.Empty);
			if (!m.Success) throw new NotSupportedException("The in-memory XPO store runs only 'SELECT * FROM table [WHERE column = @p]' and 'DELETE FROM table WHERE column = @p': " + sql);
			var store = Store;
			lock (store)
			{
				var rows = store.Rows.Where(r => XPClassInfo.Get(r.Value.Type).InTable(m.Groups["table"].Value)).ToList();
				if (m.Groups["column"].Success)
				{
					var param = m.Groups["param"].Value;
					int index = names != null ? Array.FindIndex(names, n => string.Equals(n.TrimStart('@'), param.TrimStart('@'), StringComparison.OrdinalIgnoreCase)) : int.Parse(param.Substring(2));
					var value = values[index];
					var column = m.Groups["column"].Value;
					var evaluation = new Evaluation(null, false);
					rows = rows.Where(r => evaluation.AreEqual(Column(r, column), value)).ToList();
				}
				if (m.Groups["verb"].Value.StartsWith("DELETE", StringComparison.OrdinalIgnoreCase))
				{
					foreach (var r in rows) store.Rows.Remove(r.Key);
					store.Version++;
					return rows.Count;
				}
				return new SelectedData(new SelectStatementResult(rows.Select(r =>
					new SelectStatementResultRow(new[] { r.Key.Item2 }.Concat(r.Value.Values.Values.Select(v => v is Ref x ? x.Key : v)).ToArray())).ToArray()));
			}
		}

		static object Column(KeyValuePair<(Type, object), Row> row, string column)
		{
			if (string.Equals(column, "OID", StringComparison.OrdinalIgnoreCase) && !row.Value.Values.ContainsKey(column)) return row.Key.Item2;
			var pair = row.Value.Values.FirstOrDefault(v => string.Equals(v.Key, column, StringComparison.OrdinalIgnoreCase));
			return pair.Value is Ref r ? r.Key : pair.Value;
		}

		#endregion

		public NestedUnitOfWork BeginNestedUnitOfWork() => new NestedUnitOfWork(this);

		public void Dispose()
		{
			if (IsDisposed) return;
			IsDisposed = true;
			fMap.Clear();
			fNew.Clear();
			fChanged.Clear();
			fChangedSet.Clear();
			Disposed?.Invoke(this, EventArgs.Empty);
		}

		#region Unit of work support

		internal void CommitTracked()
		{
			if (IsObjectsSaving) return;
			IsObjectsSaving = true;
			var saving = new List<PersistentBase>();
			try
			{
				var done = new HashSet<object>(RefComparer.Instance);
				while (true)
				{
					var pending = fChanged.Where(o => !done.Contains(o)).ToList();
					if (pending.Count == 0) break;
					foreach (var o in pending)
					{
						done.Add(o);
						if (o.IsDeleted) continue;
						o.IsSaving = true;
						saving.Add(o);
						o.DoSaving();
					}
				}
				var objects = fChanged.ToList();
				Write(objects);
				fChanged.Clear();
				fChangedSet.Clear();
				foreach (var o in objects.Where(o => !o.IsDeleted))
				{
					o.IsSaving = false;
					o.DoSaved();
				}
			}
			finally
			{
				foreach (var o in saving) o.IsSaving = false;
				IsObjectsSaving = false;
			}
		}

		internal void DropChanges()
		{
			foreach (var o in fChanged.ToList())
			{
				if (o.fIsNew) { fMap.Remove(o.IdentityKey); fNew.Remove(o); o.IsDeleted = true; ChangeStamp++; }
				else Reload(o);
			}
			fChanged.Clear();
			fChangedSet.Clear();
		}

		#endregion
	}

	public class UnitOfWork : Session
	{
		public UnitOfWork() { }
		public UnitOfWork(IDataLayer layer) : base(layer) { }
		internal UnitOfWork(Session parent) : base(parent) { }

		internal override bool TrackChanges => true;

		public void CommitChanges() => CommitTracked();
		// A unit of work holds its changes until CommitTransaction anyway, so a transaction starts with nothing to do.
		public void BeginTransaction() { }
		public void CommitTransaction() => CommitTracked();
		public void RollbackTransaction() => DropChanges();
		public void ReloadChangedObjects() => DropChanges();
	}

	public class NestedUnitOfWork : UnitOfWork
	{
		internal NestedUnitOfWork(Session parent) : base(parent) { Parent = parent; }

		public Session Parent { get; }

		public object GetNestedObject(object obj)
			=> obj is PersistentBase p ? GetObjectByKey(p.GetType(), p.Key) : obj;

		public T GetNestedObject<T>(T obj) => (T)GetNestedObject((object)obj);

		public object GetParentObject(object obj)
			=> obj is PersistentBase p ? Parent.GetObjectByKey(p.GetType(), p.Key) : obj;

		public T GetParentObject<T>(T obj) => (T)GetParentObject((object)obj);

		public ICollection GetParentObjects(IEnumerable objects) => objects.Cast<object>().Select(GetParentObject).ToList();
	}
}
