// Stand-in for DevExpress XPO data layers (DevExpress.Xpo, .Xpo.DB, .Xpo.DB.Exceptions): XpoDefault, data layers,
// connection strings, result sets and exceptions. A data layer opens the in-memory store named by its connection
// string (server and database), shared by every session of the process; nothing is written to disk.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;

namespace DevExpress.Xpo
{
	public interface IDataLayer : IDisposable
	{
		AutoCreateOption AutoCreateOption { get; }
		string ConnectionString { get; }
	}

	public abstract class BaseDataLayer : IDataLayer
	{
		/// <summary>
		/// The AutoCreateOption is only stored here. The in-memory store is made on first open
		/// whatever its value, while XPO with None or SchemaAlreadyExists does not create a missing
		/// database or schema.
		/// </summary>
		protected BaseDataLayer(string connectionString, AutoCreateOption autoCreateOption)
		{
			ConnectionString = connectionString;
			AutoCreateOption = autoCreateOption;
			Store = MemoryStore.Open(connectionString);
		}

		public AutoCreateOption AutoCreateOption { get; }
		public string ConnectionString { get; }
		internal MemoryStore Store { get; }
		/// <summary>
		/// Does nothing in this stub, whereas the XPO data layer releases its connection provider
		/// when disposed.
		/// </summary>
		public void Dispose() { }
	}

	public class SimpleDataLayer : BaseDataLayer
	{
		public SimpleDataLayer(string connectionString, AutoCreateOption autoCreateOption) : base(connectionString, autoCreateOption) { }
	}

	public class ThreadSafeDataLayer : BaseDataLayer
	{
		public ThreadSafeDataLayer(string connectionString, AutoCreateOption autoCreateOption) : base(connectionString, autoCreateOption) { }
	}

	public static class XpoDefault
	{
		static Session fSession;

		public static string ConnectionString { get; set; } = MSSqlConnectionProvider.GetConnectionString("(local)", "XpoDefault");
		public static IDataLayer DataLayer { get; set; }

		public static Session Session
		{
			get => fSession ?? (fSession = new Session());
			set => fSession = value;
		}

		public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
			=> new ThreadSafeDataLayer(connectionString, autoCreateOption);

		internal static IDataLayer DefaultLayer => DataLayer ?? (DataLayer = GetDataLayer(ConnectionString, AutoCreateOption.DatabaseAndSchema));
	}

	internal sealed class Ref
	{
		public Ref(Type type, object key) { Type = type; Key = key; }
		public Type Type { get; }
		public object Key { get; }
	}

	internal sealed class Row
	{
		public Type Type;
		public Dictionary<string, object> Values;
		public int Version;
	}

	/// <summary>The committed object states of one database: rows by (key root class, key).</summary>
	internal sealed class MemoryStore
	{
		static readonly Dictionary<string, MemoryStore> fStores = new Dictionary<string, MemoryStore>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<(Type, object), Row> Rows = new Dictionary<(Type, object), Row>();
		readonly Dictionary<Type, long> fCounters = new Dictionary<Type, long>();
		public int Version;

		public static MemoryStore Open(string connectionString)
		{
			string name;
			try
			{
				var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
				string Part(params string[] keys) => keys.Where(builder.ContainsKey).Select(k => Convert.ToString(builder[k])).FirstOrDefault(v => !string.IsNullOrWhiteSpace(v));
				// Only the server and database parts choose the store. The XpoProvider part and
				// any credentials are ignored, so connection strings that differ only in those
				// open the same store, while XPO would connect through the provider the string
				// names.
				var database = Part("Initial Catalog", "Database");
				var server = Part("Data Source", "Server", "Address") ?? "(local)";
				name = database == null ? null : server.Trim() + "/" + database.Trim();
			}
			catch (ArgumentException e)
			{
				throw new UnableToOpenDatabaseException(connectionString, e);
			}
			if (name == null) throw new UnableToOpenDatabaseException(connectionString, new ArgumentException("The connection string names no database."));
			lock (fStores)
			{
				if (!fStores.TryGetValue(name, out var store)) fStores[name] = store = new MemoryStore();
				return store;
			}
		}

		public object NextKey(Type root, Type keyType)
		{
			if (keyType == typeof(Guid)) return Guid.NewGuid();
			lock (this)
			{
				fCounters.TryGetValue(root, out var next);
				fCounters[root] = ++next;
				return Convert.ChangeType(next, keyType);
			}
		}

		public IEnumerable<KeyValuePair<(Type, object), Row>> RowsOf(Type type)
			=> Rows.Where(r => type.IsAssignableFrom(r.Value.Type)).ToList();
	}
}

namespace DevExpress.Xpo.DB
{
	public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }

	public enum SortingDirection { Ascending, Descending }

	public static class MSSqlConnectionProvider
	{
		public const string XpoProviderTypeParameterName = "XpoProvider";

		public static string GetConnectionString(string server, string database)
			=> XpoProviderTypeParameterName + "=MSSqlServer;data source=" + server + ";integrated security=SSPI;initial catalog=" + database;

		public static string GetConnectionString(string server, string userId, string password, string database)
			=> XpoProviderTypeParameterName + "=MSSqlServer;data source=" + server + ";user id=" + userId + ";password=" + password + ";initial catalog=" + database;
	}

	public class QueryParameterCollection : List<OperandValue>
	{
		public QueryParameterCollection() { }
		public QueryParameterCollection(params OperandValue[] parameters) : base(parameters) { }
	}

	public class SelectStatementResultRow
	{
		public SelectStatementResultRow(object[] values) { Values = values; }
		public object[] Values { get; }
	}

	public class SelectStatementResult
	{
		public SelectStatementResult(params SelectStatementResultRow[] rows) { Rows = rows; }
		public SelectStatementResultRow[] Rows { get; }
	}

	public class SelectedData
	{
		public SelectedData(params SelectStatementResult[] resultSet) { ResultSet = resultSet; }
		public SelectStatementResult[] ResultSet { get; }
	}
}

namespace DevExpress.Xpo.DB.Exceptions
{
	public class LockingException : Exception
	{
		public LockingException() : base("Cannot persist the object. It was modified or deleted (purged) by another application.") { }
	}

	public class ConstraintViolationException : Exception
	{
		public ConstraintViolationException(string sql, string parameters, Exception innerException)
			: base("Constraint violation: " + sql + " " + parameters, innerException) { }
	}

	public class UnableToOpenDatabaseException : Exception
	{
		public UnableToOpenDatabaseException(string connectionString, Exception innerException)
			: base("Unable to open database. Connection string: '" + connectionString + "'; Error: '" + innerException?.Message + "'", innerException) { }
	}

	public class SchemaCorrectionNeededException : Exception
	{
		public SchemaCorrectionNeededException(string sql) : base("Schema needs to be updated. Please contact your system administrator. Sql text: " + sql) { }
	}
}
