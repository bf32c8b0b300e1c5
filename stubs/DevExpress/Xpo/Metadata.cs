// Stand-in for DevExpress XPO metadata (DevExpress.Xpo.Metadata): class and member descriptions of persistent
// classes, found by reflection from the mapping attributes (Persistent, PersistentAlias, Association, Key, ...).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
	public class XPClassInfo
	{
		/// <summary>
		/// Class infos are cached per Type for the whole process in this stub, unlike XPO, which
		/// keeps them in an XPDictionary and can hold separate dictionaries.
		/// </summary>
		static readonly Dictionary<Type, XPClassInfo> fInfos = new Dictionary<Type, XPClassInfo>();
		readonly Dictionary<string, XPMemberInfo> fByName = new Dictionary<string, XPMemberInfo>();

		internal static XPClassInfo Get(Type type)
		{
			lock (fInfos)
			{
				if (!fInfos.TryGetValue(type, out var info)) fInfos[type] = info = new XPClassInfo(type);
				return info;
			}
		}

		XPClassInfo(Type type)
		{
			ClassType = type;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			var members = new List<XPMemberInfo>();
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				bool own = t.Assembly != typeof(XPClassInfo).Assembly;
				foreach (var f in t.GetFields(flags))
					if (!f.Name.Contains("<") && (own || f.IsDefined(typeof(KeyAttribute))) && !fByName.ContainsKey(f.Name)) Add(members, new XPMemberInfo(this, f, f.FieldType));
				foreach (var p in t.GetProperties(flags))
					if (p.GetIndexParameters().Length == 0 && (own || p.IsDefined(typeof(KeyAttribute))) && !fByName.ContainsKey(p.Name)) Add(members, new XPMemberInfo(this, p, p.PropertyType));
			}
			Members = members;
			foreach (var alias in members.Where(m => m.AssociationName != null && m.AliasExpression != null))
				if (FindMember(alias.AliasExpression) is XPMemberInfo target && target.IsPersistent)
				{
					target.AssociationName = target.AssociationName ?? alias.AssociationName;
					target.IsAssociation = true;
					target.IsAggregated |= alias.IsAggregated;
				}
			KeyProperty = members.FirstOrDefault(m => m.IsKey)
				?? members.FirstOrDefault(m => m.IsPersistent && (string.Equals(m.Name, "Oid", StringComparison.OrdinalIgnoreCase) || string.Equals(m.MappingField, "Oid", StringComparison.OrdinalIgnoreCase)));
			if (KeyProperty != null) KeyProperty.IsKey = true;
			if (KeyProperty == null)
			{
				KeyProperty = new XPMemberInfo(this, null, typeof(Guid)) { IsKey = true, IsPersistent = true, IsAutoGenerate = true };
				KeyRoot = type;
				for (var t = type; t.BaseType != null && t.BaseType.Assembly != typeof(XPClassInfo).Assembly; t = t.BaseType) KeyRoot = t.BaseType;
			}
			else KeyRoot = KeyProperty.DeclaringType;
			PersistentProperties = members.Where(m => m.IsPersistent && !m.IsKey).ToList();
		}

		void Add(List<XPMemberInfo> members, XPMemberInfo member)
		{
			members.Add(member);
			fByName[member.Name] = member;
		}

		public Type ClassType { get; }
		public string FullName => ClassType.FullName;
		public string TableName => ClassType.GetCustomAttribute<PersistentAttribute>(false)?.MapTo ?? ClassType.Name;

		/// <summary>Whether rows of this class appear in the named table: its own or an ancestor's.</summary>
		internal bool InTable(string table)
		{
			for (var t = ClassType; t != null && t.Assembly != typeof(XPClassInfo).Assembly; t = t.BaseType)
				if (string.Equals(Get(t).TableName, table, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}
		public XPMemberInfo KeyProperty { get; }
		public IList<XPMemberInfo> Members { get; }
		public IList<XPMemberInfo> PersistentProperties { get; }
		internal Type KeyRoot { get; }
		internal IEnumerable<XPMemberInfo> AssociationLists => Members.Where(m => m.IsAssociationList);

		public XPMemberInfo FindMember(string name)
			=> name == null ? null : fByName.TryGetValue(name, out var m) ? m : Members.FirstOrDefault(x => x.IsPersistent && x.MappingField == name);

		public XPMemberInfo GetMember(string name) => FindMember(name) ?? throw new KeyNotFoundException("Member '" + name + "' not found in " + FullName);

		public override string ToString() => FullName;
	}

	public class XPMemberInfo
	{
		readonly FieldInfo fField;
		readonly PropertyInfo fProperty;
		XPMemberInfo fAssociated;

		/// <summary>The stored member behind an alias that names one, else this member.</summary>
		internal XPMemberInfo Stored => AliasExpression != null ? Owner.FindMember(AliasExpression) ?? this : this;

		internal XPMemberInfo(XPClassInfo owner, MemberInfo member, Type type)
		{
			Owner = owner;
			MemberType = type;
			if (member == null) { Name = MappingField = "OID"; return; }
			fField = member as FieldInfo;
			fProperty = member as PropertyInfo;
			Name = member.Name;
			DeclaringType = member.DeclaringType;
			MappingField = member.GetCustomAttribute<PersistentAttribute>()?.MapTo ?? Name;
			var key = member.GetCustomAttribute<KeyAttribute>();
			IsKey = key != null;
			IsAutoGenerate = key?.AutoGenerate ?? false;
			AliasExpression = member.GetCustomAttribute<PersistentAliasAttribute>()?.AliasExpression;
			var association = member.GetCustomAttribute<AssociationAttribute>();
			AssociationName = association?.Name;
			IsAggregated = member.IsDefined(typeof(AggregatedAttribute));
			IsUnique = member.GetCustomAttribute<IndexedAttribute>()?.Unique ?? false;
			bool isCollection = typeof(XPBaseCollection).IsAssignableFrom(type);
			if (isCollection)
			{
				CollectionElementType = association?.ElementType ?? (type.IsGenericType ? type.GetGenericArguments()[0] : null);
				IsAssociationList = association != null;
				return;
			}
			if (member.IsDefined(typeof(NonPersistentAttribute)) || AliasExpression != null) return;
			bool marked = IsKey || member.IsDefined(typeof(PersistentAttribute));
			// A property must have a setter to persist here, so a read-only property marked
			// Persistent is not stored, while XPO saves such properties.
			if (fField != null) IsPersistent = marked || fField.IsPublic;
			else IsPersistent = fProperty.CanWrite && (marked || (fProperty.GetMethod?.IsPublic == true && fProperty.SetMethod?.IsPublic == true));
			IsAssociation = IsPersistent && association != null;
		}

		public XPClassInfo Owner { get; }
		public string Name { get; }
		public string MappingField { get; }
		public Type MemberType { get; }
		internal Type DeclaringType { get; }
		public bool IsKey { get; internal set; }
		public bool IsAutoGenerate { get; internal set; }
		public bool IsPersistent { get; internal set; }
		public bool IsAssociation { get; internal set; }
		public bool IsAssociationList { get; }
		public bool IsAggregated { get; internal set; }
		public bool IsUnique { get; }
		public string AliasExpression { get; }
		internal string AssociationName { get; set; }
		public Type CollectionElementType { get; }
		/// <summary>One end of a many-to-many association: both ends are collections (kept as each object's list of links).</summary>
		internal bool IsManyToMany => IsAssociationList && GetAssociatedMember()?.IsAssociationList == true;

		/// <summary>The member on the other end of this member's association.</summary>
		public XPMemberInfo GetAssociatedMember()
		{
			if (fAssociated == null && AssociationName != null)
			{
				var other = XPClassInfo.Get(IsAssociationList ? CollectionElementType : MemberType);
				fAssociated = other.Members.FirstOrDefault(m => m.AssociationName == AssociationName && m.Name != Name && (m.IsAssociation || m.IsAssociationList));
			}
			return fAssociated;
		}

		public object GetValue(object obj)
		{
			if (fField != null) return fField.GetValue(obj);
			if (fProperty != null) return fProperty.GetValue(obj);
			return ((PersistentBase)obj).fHiddenKey;
		}

		public void SetValue(object obj, object value)
		{
			if (fField != null) fField.SetValue(obj, value);
			else if (fProperty != null) fProperty.SetValue(obj, value);
			else ((PersistentBase)obj).fHiddenKey = value;
		}

		public override string ToString() => Name;
	}
}
