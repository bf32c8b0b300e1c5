// Stand-in for the CAD host's editor (Autodesk.AutoCAD.EditorInput): messages go to the console, and SelectAll picks
// the drawing's model-space entities that match the filter.
using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
	public enum PromptStatus
	{
		OK,
		Error
	}

	public sealed class SelectedObject
	{
		internal SelectedObject(ObjectId objectId)
		{
			ObjectId = objectId;
		}

		public ObjectId ObjectId { get; }
	}

	public sealed class PromptSelectionResult
	{
		internal PromptSelectionResult(SelectedObject[] value)
		{
			Value = value;
		}

		public PromptStatus Status => Value.Length > 0 ? PromptStatus.OK : PromptStatus.Error;
		public SelectedObject[] Value { get; }
	}

	/// <summary>
	/// Every value must match: group code 0 the entity type (INSERT, MTEXT, TEXT, DIMENSION), ExtendedDataRegAppName an
	/// application the entity has XData for.
	/// </summary>
	public sealed class SelectionFilter
	{
		private readonly TypedValue[] fValues;

		public SelectionFilter(TypedValue[] values)
		{
			fValues = values;
		}

		internal bool Matches(Entity entity) => fValues.All(x =>
			x.TypeCode == 0 ? string.Equals(entity.DxfName, (string)x.Value, StringComparison.OrdinalIgnoreCase)
			: x.TypeCode == (int)DxfCode.ExtendedDataRegAppName && entity.GetXDataForApplication((string)x.Value) != null);
	}

	public sealed class Editor
	{
		private readonly Document fDocument;

		internal Editor(Document document)
		{
			fDocument = document;
		}

		public void WriteMessage(string message) => Console.Write(message);

		public PromptSelectionResult SelectAll(SelectionFilter filter) => new PromptSelectionResult(fDocument.Database.ModelSpace.Entities
			.Where(x => !x.IsErased && filter.Matches(x)).Select(x => new SelectedObject(x.ObjectId)).ToArray());
	}
}
