// Stand-in for DevExpress XPO (DevExpress.Xpo, .Xpo.Helpers): the mapping attributes of persistent classes and
// the small interfaces and event types around persistent objects.
using System;
using System.ComponentModel;

namespace DevExpress.Xpo
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class PersistentAttribute : Attribute
	{
		public PersistentAttribute() { }
		public PersistentAttribute(string mapTo) { MapTo = mapTo; }
		public string MapTo { get; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class PersistentAliasAttribute : Attribute
	{
		public PersistentAliasAttribute(string aliasExpression) { AliasExpression = aliasExpression; }
		public string AliasExpression { get; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class NonPersistentAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
	public sealed class AssociationAttribute : Attribute
	{
		public AssociationAttribute(string name) { Name = name; }
		public AssociationAttribute(string name, Type elementType) : this(name) { ElementType = elementType; }
		public string Name { get; }
		public Type ElementType { get; }
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class AggregatedAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class SizeAttribute : Attribute
	{
		public const int Unlimited = -1;
		public SizeAttribute(int size) { Size = size; }
		public int Size { get; }
	}

	public enum MapInheritanceType { ParentTable, OwnTable }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class MapInheritanceAttribute : Attribute
	{
		public MapInheritanceAttribute(MapInheritanceType mapType) { MapType = mapType; }
		public MapInheritanceType MapType { get; }
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class IndexedAttribute : Attribute
	{
		public IndexedAttribute() { }
		public IndexedAttribute(params string[] additionalFields) { AdditionalFields = additionalFields; }
		public bool Unique { get; set; }
		public string[] AdditionalFields { get; } = new string[0];
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class KeyAttribute : Attribute
	{
		public KeyAttribute() { }
		public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
		public bool AutoGenerate { get; set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class DXDisplayNameAttribute : DisplayNameAttribute
	{
		/// <summary>
		/// The three resource arguments are ignored in this stub, so the display name is always
		/// defaultDisplayName. The DevExpress attribute looks the name up in the given resources
		/// and falls back to defaultDisplayName.
		/// </summary>
		public DXDisplayNameAttribute(Type resourceFinder, string resourceFile, string resourceName, string defaultDisplayName)
			: base(defaultDisplayName) { }
	}

	public enum ObjectChangeReason { Reset, PropertyChanged, BeginEdit, EndEdit, CancelEdit, Delete }

	public class ObjectChangeEventArgs : EventArgs
	{
		public ObjectChangeEventArgs(Session session, object obj, ObjectChangeReason reason, string propertyName, object oldValue, object newValue)
		{
			Session = session; Object = obj; Reason = reason; PropertyName = propertyName; OldValue = oldValue; NewValue = newValue;
		}

		public Session Session { get; }
		public object Object { get; }
		public ObjectChangeReason Reason { get; }
		public string PropertyName { get; }
		public object OldValue { get; }
		public object NewValue { get; }
	}

	public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);
}

namespace DevExpress.Xpo.Helpers
{
	public interface ISessionProvider
	{
		Session Session { get; }
	}

	public interface IDataLayerProvider
	{
		IDataLayer DataLayer { get; }
	}
}
