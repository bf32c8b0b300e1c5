/*
 * Supplies the tree view cell values for a module IO row: GetCellValue maps each data field name
 * to a property of the target, giving null where a related object is missing. The row is a leaf
 * because GetChildObjects returns an empty list, SetCellValue leaves the target unchanged, and
 * GetCellError throws NotSupportedException.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	/// <summary> Visitor für ModuleIo. </summary>
	internal class VisitorIoPanelModuleIo : IVisitorTreeView<IModuleIo>
	{
		/// <summary> Konstruktor. </summary>
		public VisitorIoPanelModuleIo()
		{ }

		/// <summary>
		/// Unknown field names and the tag, product and external reference fields listed in the
		/// second switch all yield null.
		/// </summary>
		public object GetCellValue(TreeViewTypes type, string dataFieldName, IModuleIo target)
		{
			switch (dataFieldName)
			{
				case ("TypeDisp"):
					return target.TypeDisp;

				case ("Name"):
					return target.Name;
				case ("Module.Function"):
					return target.Function;

				case ("Description"):
					return target.IoTextItem?.LanguageValue;

				case ("Panel"):
					return target.Panel?.Name;

				case ("IoType"):
					return target.IoType?.Name;

				case ("IoSignalType"):
					return target.IoSignalType?.Name;

				case ("IoSymbolic"):
					return target.IoSymbolic?.Name;

				case ("SequenceNumber"):
					return target.SequenceNumber;
			}

			switch (dataFieldName)
			{
				case ("Tag.Id"):
				case ("Product.Name"):
				case ("Product.Id"):
				case ("ExternalRefId"):
				case ("Tag.CodeDescription"):
				case ("Tag.CodeDescriptionExtra"):
				case ("Product.NameExtra"):
					return null;
			}

			return null;

		}

		public void SetCellValue(TreeViewTypes type, string dataFieldName, IModuleIo target, object value)
		{
			
		}


		public IList GetChildObjects(TreeViewTypes type, IModuleIo target)
		{
			// A new empty list is built on each call, so no child nodes appear below a module IO.
			return new ArrayList();
		}

		public void GetCellError(string dataFieldName, IModuleIo target, ErrorInfo errorInfo)
		{
			throw new NotSupportedException();
		}

	}
}
