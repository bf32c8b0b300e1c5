// Stand-in for DevExpress XPO persistent object bases (DevExpress.Xpo): PersistentBase, XPBaseObject,
// XPCustomObject and XPObject with their session, key, change notification and lifecycle hooks.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
	public abstract class PersistentBase : ISessionProvider, INotifyPropertyChanged
	{
		readonly Session fSession;
		readonly Dictionary<string, XPBaseCollection> fCollections = new Dictionary<string, XPBaseCollection>();
		internal object fHiddenKey;
		internal int fLoadedVersion;
		internal bool fIsNew;

		protected PersistentBase() : this(XpoDefault.Session) { }

		protected PersistentBase(Session session)
		{
			fSession = session ?? XpoDefault.Session;
			bool loading = fSession.IsObjectsLoading;
			IsLoading = loading;
			if (!loading)
			{
				fSession.RegisterNew(this);
				AfterConstruction();
			}
		}

		public Session Session => fSession;
		public XPClassInfo ClassInfo => XPClassInfo.Get(GetType());
		public bool IsLoading { get; internal set; }
		public bool IsDeleted { get; internal set; }
		public bool IsSaving { get; internal set; }

		public event PropertyChangedEventHandler PropertyChanged;
		public event ObjectChangeEventHandler Changed;

		internal object Key => ClassInfo.KeyProperty.GetValue(this);
		internal (Type, object) IdentityKey => (ClassInfo.KeyRoot, Key);

		internal static bool SameObject(object a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			var pa = a as PersistentBase;
			var pb = b as PersistentBase;
			if (pa != null && pb != null) return pa.ClassInfo.KeyRoot == pb.ClassInfo.KeyRoot && Equals(pa.Key, pb.Key);
			return pa != null ? Equals(pa.Key, b) : Equals(a, pb.Key);
		}

		public virtual void AfterConstruction() { }
		protected virtual void OnSaving() { }
		protected virtual void OnSaved() { }
		protected virtual void OnDeleting() { }
		protected virtual void OnDeleted() { }
		protected virtual void OnLoading() { }
		protected virtual void OnLoaded() { }

		internal void DoSaving() => OnSaving();
		internal void DoSaved() => OnSaved();
		internal void DoDeleting() => OnDeleting();
		internal void DoDeleted() => OnDeleted();
		internal void DoLoading() => OnLoading();
		internal void DoLoaded() => OnLoaded();

		protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
		{
			if (IsLoading) return;
			var member = ClassInfo.FindMember(propertyName)?.Stored;
			if (member != null && member.IsAssociation) Session.SyncAssociation(this, member, oldValue, newValue);
			Session.MarkChanged(this);
			RaisePropertyChangedEvent(propertyName);
			RaiseChangeEvent(new ObjectChangeEventArgs(Session, this, ObjectChangeReason.PropertyChanged, propertyName, oldValue, newValue));
		}

		protected void OnChanged(string propertyName) => OnChanged(propertyName, null, null);

		protected void RaisePropertyChangedEvent(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		protected void RaiseChangeEvent(ObjectChangeEventArgs args) => Changed?.Invoke(this, args);

		protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
		{
			if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue)) return false;
			T oldValue = propertyValueHolder;
			propertyValueHolder = newValue;
			OnChanged(propertyName, oldValue, newValue);
			return true;
		}

		protected bool SetPropertyValue(string propertyName, object newValue)
		{
			var member = ClassInfo.GetMember(propertyName);
			var oldValue = member.GetValue(this);
			if (Equals(oldValue, newValue)) return false;
			member.SetValue(this, newValue);
			OnChanged(propertyName, oldValue, newValue);
			return true;
		}

		protected object GetPropertyValue(string propertyName) => ClassInfo.GetMember(propertyName).GetValue(this);

		/// <summary>The collection of one end of an association, kept per object and filled on first use.</summary>
		protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
		{
			if (!fCollections.TryGetValue(propertyName, out var collection))
				fCollections[propertyName] = collection = new XPCollection<T>(Session, this, ClassInfo.GetMember(propertyName));
			return (XPCollection<T>)collection;
		}

		protected XPCollection GetCollection(string propertyName)
		{
			if (!fCollections.TryGetValue(propertyName, out var collection))
			{
				var member = ClassInfo.GetMember(propertyName);
				fCollections[propertyName] = collection = new XPCollection(Session, this, member);
			}
			return (XPCollection)collection;
		}

		internal XPBaseCollection LoadedCollection(string propertyName)
			=> fCollections.TryGetValue(propertyName, out var c) && c.IsLoaded ? c : null;

		internal void ResetCollections()
		{
			foreach (var c in fCollections.Values) c.Unload();
		}

		public virtual void Save() => Session.Save(this);
		public virtual void Delete() => Session.Delete(this);
		public virtual void Reload() => Session.Reload(this);
	}

	public abstract class XPBaseObject : PersistentBase
	{
		protected XPBaseObject() { }
		protected XPBaseObject(Session session) : base(session) { }
	}

	public abstract class XPCustomObject : XPBaseObject
	{
		protected XPCustomObject() { }
		protected XPCustomObject(Session session) : base(session) { }
	}

	public abstract class XPObject : XPCustomObject
	{
		int fOid = -1;

		protected XPObject() { }
		protected XPObject(Session session) : base(session) { }

		[Key(true), Persistent("OID")]
		public int Oid
		{
			get => fOid;
			set => fOid = value;
		}
	}

	/// <summary>The XPO system class of object types; used here only as the type argument of Session.Evaluate.</summary>
	public sealed class XPObjectType : XPBaseObject
	{
		/// <summary>
		/// The stub has only this constructor, while XPO's XPObjectType also carries the TypeName
		/// and AssemblyName of the type it records.
		/// </summary>
		public XPObjectType(Session session) : base(session) { }
	}
}
