// Stand-in for the CAD host's drawing database (Autodesk.AutoCAD.DatabaseServices.Database). A drawing file is the
// stand-in's own plain text format, one record a line, tab-separated:
//   #stand-in drawing 1                 first line
//   P <key> <value>                     summary info custom property
//   A <name>                            registered application
//   E <type> <x> <y> <z> <text> [<tag> <invisible>]   entity of model space: INSERT (text = block name), MTEXT, TEXT,
//                                       DIMENSION; ATTRIB (with tag and invisible) belongs to the INSERT before it
//   X <code> <s|d|h|i> <value>          XData value of the entity before it (string, double, short, int)
// Tabs, line breaks and backslashes in a field are written as \t, \n, \r and \\; any other backslash stands for itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
	public sealed class Database : IDisposable
	{
		private const string Header = "#stand-in drawing 1";
		private readonly SymbolTableRecord fLayerZero = new SymbolTableRecord { Name = "0" };
		private readonly SymbolTableRecord fStandard = new SymbolTableRecord { Name = "Standard" };
		private DatabaseSummaryInfo fSummaryInfo = new DatabaseSummaryInfo(new OrderedDictionary());

		public Database(bool buildDefaultDrawing, bool noDocument)
		{
			TransactionManager = new TransactionManager(this);
		}

		public event EventHandler<ObjectEventArgs> ObjectAppended;

		internal BlockTableRecord ModelSpace { get; } = new BlockTableRecord { Name = "*Model_Space" };
		internal RegAppTable RegApps { get; } = new RegAppTable();

		/// <summary>
		/// True once the drawing has changed since it was read or saved (the DBMOD system variable).
		/// </summary>
		internal bool Modified { get; set; }

		public TransactionManager TransactionManager { get; }
		public ObjectId RegAppTableId => RegApps.ObjectId;
		public ObjectId LayerZero => fLayerZero.ObjectId;
		public ObjectId Textstyle => fStandard.ObjectId;
		public SecurityParameters SecurityParameters => null;

		public DatabaseSummaryInfo SummaryInfo
		{
			get => fSummaryInfo;
			set
			{
				fSummaryInfo = value;
				Modified = true;
			}
		}

		/// <summary>
		/// Appends an entity, with its attributes, to model space and reports each through ObjectAppended.
		/// </summary>
		internal void Append(Entity entity)
		{
			ModelSpace.Entities.Add(entity);
			ObjectAppended?.Invoke(this, new ObjectEventArgs(entity));
			if (entity is BlockReference block)
				block.AttributeCollection.Items.ForEach(x => ObjectAppended?.Invoke(this, new ObjectEventArgs(x)));
			Modified = true;
		}

		public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
		{
			var lines = File.ReadAllLines(fileName);
			if (lines.Length > 0 && lines[0] != Header)
				throw new InvalidDataException($"'{fileName}' is not a drawing file.");
			var properties = new OrderedDictionary();
			ModelSpace.Entities.Clear();
			RegApps.Names.Clear();
			Entity last = null;
			BlockReference block = null;
			foreach (var f in lines.Skip(1).Where(x => x.Length > 0).Select(x => x.Split('\t').Select(Unescape).ToArray()))
			{
				switch (f[0])
				{
					case "P":
						properties[f[1]] = f[2];
						break;
					case "A":
						RegApps.Names.Add(f[1]);
						break;
					case "E":
						last = Create(f[1]);
						last.At = new Point3d(Number(f[2]), Number(f[3]), Number(f[4]));
						last.Txt = f[5];
						if (last is AttributeReference attribute)
						{
							attribute.Tag = f[6];
							attribute.Invisible = bool.Parse(f[7]);
							block.AttributeCollection.Items.Add(attribute);
						}
						else
						{
							ModelSpace.Entities.Add(last);
							block = last as BlockReference;
						}
						break;
					case "X":
						last.XValues.Add(new TypedValue(int.Parse(f[1]), Value(f[2], f[3])));
						break;
				}
			}
			fSummaryInfo = new DatabaseSummaryInfo(properties);
			Modified = false;
		}

		/// <summary>
		/// The whole file is read by ReadDwgFile, so there is nothing left to close.
		/// </summary>
		public void CloseInput(bool closeFile)
		{
		}

		public void SaveAs(string fileName, bool bakAndRename, DwgVersion version, SecurityParameters security)
		{
			var lines = new List<string> { Header };
			foreach (DictionaryEntry property in fSummaryInfo.Properties)
				lines.Add(Line("P", property.Key, property.Value));
			lines.AddRange(RegApps.Names.Select(x => Line("A", x)));
			foreach (var entity in ModelSpace.Entities.Where(x => !x.IsErased))
			{
				Write(lines, entity);
				if (entity is BlockReference block)
					block.AttributeCollection.Items.Where(x => !x.IsErased).ToList().ForEach(x => Write(lines, x));
			}
			File.WriteAllLines(fileName, lines);
			Modified = false;
		}

		public void Dispose()
		{
		}

		private static void Write(List<string> lines, Entity entity)
		{
			var attribute = entity as AttributeReference;
			lines.Add(attribute == null
				? Line("E", entity.DxfName, entity.At.X, entity.At.Y, entity.At.Z, entity.Txt)
				: Line("E", entity.DxfName, entity.At.X, entity.At.Y, entity.At.Z, entity.Txt, attribute.Tag, attribute.Invisible));
			lines.AddRange(entity.XValues.Select(x => Line("X", x.TypeCode, x.Value is double ? "d" : x.Value is short ? "h" : x.Value is int ? "i" : "s", x.Value)));
		}

		private static string Line(params object[] fields) =>
			string.Join("\t", fields.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n")));

		private static string Unescape(string field) =>
			Regex.Replace(field, @"\\([\\tnr])", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : "\\");

		private static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

		private static object Value(string kind, string text)
		{
			switch (kind)
			{
				case "d": return Number(text);
				case "h": return short.Parse(text, CultureInfo.InvariantCulture);
				case "i": return int.Parse(text, CultureInfo.InvariantCulture);
				default: return text;
			}
		}

		private static Entity Create(string type)
		{
			switch (type)
			{
				case "INSERT": return new BlockReference();
				case "ATTRIB": return new AttributeReference();
				case "MTEXT": return new MText();
				case "TEXT": return new DBText();
				case "DIMENSION": return new Dimension();
				default: throw new InvalidDataException($"Unknown entity type '{type}'.");
			}
		}
	}
}
