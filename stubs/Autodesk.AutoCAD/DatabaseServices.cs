// Stand-in for the CAD host's drawing database objects (Autodesk.AutoCAD.DatabaseServices): objects, entities, symbol
// tables, XData result buffers, transactions and drawing summary info, all kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
	public enum OpenMode
	{
		ForRead,
		ForWrite
	}

	public enum FileOpenMode
	{
		OpenForReadAndAllShare
	}

	public enum DwgVersion
	{
		AC1032
	}

	public enum AttachmentPoint
	{
		BaseLeft
	}

	public enum DxfCode
	{
		ExtendedDataAsciiString = 1000,
		ExtendedDataRegAppName = 1001
	}

	/// <summary>
	/// Type codes of the values in a result buffer passed to and from LISP functions.
	/// </summary>
	public enum LispDataType : short
	{
		/// <summary>
		/// Only Double matches AutoCAD here; the stub numbers the rest consecutively, while in
		/// AutoCAD Int16 is 5003, Text 5005, ObjectId 5006, ListBegin 5016, ListEnd 5017 and Nil
		/// 5019.
		/// </summary>
		Double = 5001,
		Int16,
		Text,
		ObjectId,
		ListBegin,
		ListEnd,
		Nil
	}

	public sealed class SecurityParameters
	{
	}

	public struct ObjectId
	{
		internal ObjectId(DBObject target)
		{
			Target = target;
		}

		internal DBObject Target { get; }
	}

	public struct TypedValue
	{
		public TypedValue(int typeCode, object value)
		{
			TypeCode = (short)typeCode;
			Value = value;
		}

		public short TypeCode { get; }
		public object Value { get; }
	}

	public sealed class ResultBuffer : IDisposable, IEnumerable
	{
		private readonly List<TypedValue> fValues;

		public ResultBuffer(params TypedValue[] values)
		{
			fValues = new List<TypedValue>(values);
		}

		public void Add(TypedValue value) => fValues.Add(value);

		public TypedValue[] AsArray() => fValues.ToArray();

		public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator(AsArray());

		IEnumerator IEnumerable.GetEnumerator() => fValues.GetEnumerator();

		public void Dispose()
		{
		}
	}

	public sealed class ResultBufferEnumerator
	{
		private readonly TypedValue[] fValues;
		private int fIndex = -1;

		internal ResultBufferEnumerator(TypedValue[] values)
		{
			fValues = values;
		}

		public TypedValue Current => fValues[fIndex];

		public bool MoveNext() => ++fIndex < fValues.Length;
	}

	public class DBObject : IDisposable
	{
		/// <summary>
		/// Flat XData: each application's group starts with its ExtendedDataRegAppName value.
		/// </summary>
		internal List<TypedValue> XValues = new List<TypedValue>();

		public ObjectId ObjectId => new ObjectId(this);

		public bool IsErased { get; private set; }

		/// <summary>
		/// Erases without checking the open mode, where AutoCAD throws for an object not open for
		/// write.
		/// </summary>
		public virtual void Erase() => IsErased = true;

		/// <summary>
		/// Does nothing in this stub, which tracks no open mode; AutoCAD upgrades a read-opened
		/// object to write.
		/// </summary>
		public void UpgradeOpen()
		{
		}

		/// <summary>
		/// Setting replaces the groups of the applications named in the buffer; a name without values removes its group.
		/// </summary>
		public ResultBuffer XData
		{
			get => XValues.Count == 0 ? null : new ResultBuffer(XValues.ToArray());
			// Accepts application names not registered in RegAppTable, where AutoCAD rejects XData
			// for an unregistered application.
			set
			{
				var groups = Groups(XValues);
				foreach (var group in Groups(value?.AsArray() ?? new TypedValue[0]))
				{
					groups.RemoveAll(x => SameApp(x[0], (string)group[0].Value));
					if (group.Count > 1)
						groups.Add(group);
				}
				XValues = groups.SelectMany(x => x).ToList();
			}
		}

		public ResultBuffer GetXDataForApplication(string applicationName)
		{
			var group = Groups(XValues).FirstOrDefault(x => SameApp(x[0], applicationName));
			return group == null ? null : new ResultBuffer(group.ToArray());
		}

		public void Dispose()
		{
		}

		private static bool SameApp(TypedValue name, string applicationName) => string.Equals((string)name.Value, applicationName, StringComparison.OrdinalIgnoreCase);

		private static List<List<TypedValue>> Groups(IEnumerable<TypedValue> values)
		{
			var groups = new List<List<TypedValue>>();
			foreach (var value in values)
			{
				if (value.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
					groups.Add(new List<TypedValue>());
				groups.LastOrDefault()?.Add(value);
			}
			return groups;
		}
	}

	public abstract class Entity : DBObject
	{
		internal Point3d At;
		internal string Txt = string.Empty;

		/// <summary>
		/// The entity type name that selection filters (group code 0) and the drawing file use.
		/// </summary>
		internal abstract string DxfName { get; }

		/// <summary>
		/// The stand-in's drawings have the one layer "0", so there is nothing to change.
		/// </summary>
		public void SetLayerId(ObjectId layerId, bool doSubents)
		{
		}
	}

	public class BlockReference : Entity
	{
		internal override string DxfName => "INSERT";

		public string Name => Txt;

		public Point3d Position
		{
			get => At;
			set => At = value;
		}

		public AttributeCollection AttributeCollection { get; } = new AttributeCollection();

		public override void Erase()
		{
			base.Erase();
			AttributeCollection.Items.ForEach(x => x.Erase());
		}
	}

	public sealed class AttributeCollection : IEnumerable
	{
		internal readonly List<AttributeReference> Items = new List<AttributeReference>();

		public ObjectId AppendAttribute(AttributeReference attribute)
		{
			Items.Add(attribute);
			return attribute.ObjectId;
		}

		public IEnumerator GetEnumerator() => Items.Where(x => !x.IsErased).Select(x => x.ObjectId).ToList().GetEnumerator();
	}

	public class DBText : Entity
	{
		internal override string DxfName => "TEXT";

		public string TextString
		{
			get => Txt;
			set => Txt = value ?? string.Empty;
		}

		public Point3d Position
		{
			get => At;
			set => At = value;
		}

		public AttachmentPoint Justify { get; set; }
		public ObjectId TextStyleId { get; set; }
	}

	public class AttributeReference : DBText
	{
		internal override string DxfName => "ATTRIB";

		public string Tag { get; set; } = string.Empty;
		public bool Invisible { get; set; }
	}

	public class MText : Entity
	{
		internal override string DxfName => "MTEXT";

		public string Contents
		{
			get => Txt;
			set => Txt = value ?? string.Empty;
		}

		/// <summary>
		/// The contents without formatting codes; \P becomes a line break.
		/// </summary>
		public string Text => Regex.Replace(Txt.Replace(@"\P", "\n"), @"\\[A-Za-z][^;\\{}]*;|[{}]", string.Empty);
	}

	public class Dimension : Entity
	{
		internal override string DxfName => "DIMENSION";

		public string DimensionText
		{
			get => Txt;
			set => Txt = value ?? string.Empty;
		}
	}

	public class SymbolTableRecord : DBObject
	{
		public string Name { get; set; }
	}

	public sealed class RegAppTableRecord : SymbolTableRecord
	{
	}

	public sealed class BlockTableRecord : SymbolTableRecord, IEnumerable
	{
		internal readonly List<Entity> Entities = new List<Entity>();

		public IEnumerator GetEnumerator() => Entities.Where(x => !x.IsErased).Select(x => x.ObjectId).ToList().GetEnumerator();
	}

	public sealed class RegAppTable : DBObject
	{
		internal readonly List<string> Names = new List<string>();

		public bool Has(string name) => Names.Contains(name, StringComparer.OrdinalIgnoreCase);

		public ObjectId Add(RegAppTableRecord record)
		{
			// A name already present is silently kept, where AutoCAD throws for a duplicate record
			// name.
			if (!Has(record.Name))
				Names.Add(record.Name);
			return record.ObjectId;
		}
	}

	public static class SymbolUtilityServices
	{
		public static ObjectId GetBlockModelSpaceId(Database database) => database.ModelSpace.ObjectId;
	}

	public class ObjectEventArgs : EventArgs
	{
		internal ObjectEventArgs(DBObject dbObject)
		{
			DBObject = dbObject;
		}

		public DBObject DBObject { get; }
	}

	public sealed class TransactionManager
	{
		private readonly Database fDatabase;

		internal TransactionManager(Database database)
		{
			fDatabase = database;
		}

		public Transaction StartTransaction() => new Transaction(fDatabase);
	}

	/// <summary>
	/// Objects are changed in place; Commit marks the drawing as modified (DBMOD).
	/// </summary>
	public sealed class Transaction : IDisposable
	{
		private readonly Database fDatabase;

		internal Transaction(Database database)
		{
			fDatabase = database;
		}

		public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

		public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
		{
			var target = id.Target ?? throw new ArgumentException("Null object id.");
			// AutoCAD throws its own runtime exception here, not InvalidOperationException.
			if (target.IsErased && !openErased)
				throw new InvalidOperationException("The object was erased.");
			return target;
		}

		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
		}

		/// <summary>
		/// Only marks the drawing modified; since changes are made in place, disposing without
		/// Commit undoes nothing, unlike AutoCAD, which aborts the transaction's changes.
		/// </summary>
		public void Commit() => fDatabase.Modified = true;

		public void Dispose()
		{
		}
	}

	public sealed class DatabaseSummaryInfo
	{
		internal DatabaseSummaryInfo(OrderedDictionary properties)
		{
			Properties = properties;
		}

		internal OrderedDictionary Properties { get; }

		public IDictionaryEnumerator CustomProperties => Properties.GetEnumerator();
	}

	public sealed class DatabaseSummaryInfoBuilder
	{
		public DatabaseSummaryInfoBuilder(DatabaseSummaryInfo info)
		{
			CustomPropertyTable = Copy(info.Properties);
		}

		public IDictionary CustomPropertyTable { get; }

		public DatabaseSummaryInfo ToDatabaseSummaryInfo() => new DatabaseSummaryInfo(Copy(CustomPropertyTable));

		private static OrderedDictionary Copy(IDictionary properties)
		{
			var copy = new OrderedDictionary();
			foreach (DictionaryEntry entry in properties)
				copy.Add(entry.Key, entry.Value);
			return copy;
		}
	}

	public sealed class HostApplicationServices
	{
		public static HostApplicationServices Current { get; } = new HostApplicationServices();

		/// <summary>
		/// The host's product key of the current user, with its Applications key, as an installed host has them.
		/// </summary>
		private HostApplicationServices()
		{
			Microsoft.Win32.Registry.CurrentUser.CreateSubKey(UserRegistryProductRootKey + @"\Applications")?.Dispose();
		}

		public string UserRegistryProductRootKey => @"Software\Autodesk\AutoCAD\StandIn";
	}
}
