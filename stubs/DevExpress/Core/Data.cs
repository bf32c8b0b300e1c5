// Stand-in for DevExpress Data (DevExpress.Data and sub-namespaces except Filtering): enums and small contracts.
using System;
using System.Collections.Generic;

namespace DevExpress.Data
{
	public enum ColumnSortOrder { None, Ascending, Descending }
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

	public interface IDisplayNameProvider
	{
		string GetDataSourceDisplayName();
		string GetFieldDisplayName(string[] fieldAccessors);
	}

	public interface IBoundProperty
	{
		string Name { get; }
		string DisplayName { get; }
		Type Type { get; }
		bool IsAggregate { get; }
		bool IsList { get; }
		bool HasChildren { get; }
		List<IBoundProperty> Children { get; }
		IBoundProperty Parent { get; }
	}

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs() : this(System.ComponentModel.CollectionChangeAction.Refresh, -1) { }
		public SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
		public System.ComponentModel.CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Browsing
{
	public class DataInfo
	{
		public DataInfo(object source, string member) { Source = source; Member = member; }
		public object Source { get; }
		public string Member { get; }
		public bool IsEmpty => Source == null;
	}
}
