/*
 * Describes one pivot grid field by its type, name, header and flags. PivotArea,
 * PivotGridAllowedAreas and ReadOnly can be changed after construction, while the rest is fixed.
 */
namespace Fentavex.TypicalManager.Client.Utils
{
	using System;

	using DevExpress.XtraPivotGrid;

	internal class PivotGridField
	{
		private PivotArea fPivotArea;
		private PivotGridAllowedAreas fPivotGridAllowedAreas;

		public PivotGridField(Type type, string name, string columnHeader, bool allowRemove, bool visible)
		{
			Type = type;
			Name = name;
			ColumnHeader = columnHeader;
			// The allowRemove argument is stored as AllowMove.
			AllowMove = allowRemove;
			Visible = visible;
			// ReadOnly starts false.
			ReadOnly = false;
		}

		/// <summary>
		/// The shorter constructors chain to the full one, defaulting visible and then allowRemove
		/// to true, so the three-argument form gives a visible field with AllowMove true.
		/// </summary>
		public PivotGridField(Type type, string name, string columnHeader, bool allowRemove) : this(type, name, columnHeader, allowRemove, true)
		{
		}

		public PivotGridField(Type type, string name, string columnHeader) : this(type, name, columnHeader, true)
		{
		}

		public Type Type { get; }

		public string Name { get; }

		public string ColumnHeader { get; }

		public bool Visible { get; }

		public bool ReadOnly { get; set; }

		public bool AllowMove { get; }

		public PivotSortOrder SortOrder { get; }

		public PivotArea PivotArea
		{
			get
			{
				return fPivotArea;
			}
			set
			{
				// Assigns only when the value changes, with no event or other side effect.
				if (value != fPivotArea)
				{
					fPivotArea = value;
				}
			}
		}

		public PivotGridAllowedAreas PivotGridAllowedAreas
		{
			get
			{
				return fPivotGridAllowedAreas;
			}
			set
			{
				if (value != fPivotGridAllowedAreas)
				{
					fPivotGridAllowedAreas = value;
				}
			}
		}
	}
}
