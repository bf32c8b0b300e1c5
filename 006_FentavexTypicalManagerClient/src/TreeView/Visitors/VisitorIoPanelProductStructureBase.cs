using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	/// <summary> Visitor für ProductStructureBase </summary>
	internal class VisitorIoPanelProductStructureBase : IVisitorTreeView<ProductStructureBase>
	{
		/// <summary> Konstruktor. </summary>
		public VisitorIoPanelProductStructureBase()
		{ }

		/// <summary> Ermittelt den Wert einer allgemeinen Zelle für ein bestimmtes Objekt. </summary>
		/// <param name="type">Der Ansichtstyp.</param> 
		/// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param> 
		/// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param> 
		/// <returns>Der Zellwert.</returns> 
		public object GetCellValue(TreeViewTypes type, string dataFieldName, ProductStructureBase target)
		{
			// Name shows the structure id, and Product.Name comes from this structure's own
			// ProductName text, not from Product.
			switch (dataFieldName)
			{
				case ("TypeDisp"):
					return target.TypeDisp;

				case ("Name"):
					return target.StructureId;

				// These three columns require Tag to be set.
				case ("Tag.Id"):
					return target.Tag.Id;
				case ("Tag.CodeDescription"):
					return target.Tag.CodeDescription;
				case ("Tag.CodeDescriptionExtra"):
					return target.Tag.CodeDescriptionExtra;

				case ("Product.Id"):
					return target.Product?.Id;
				case ("Product.Name"):
					return target.ProductName?.LanguageValue;
				case ("Product.NameExtra"):
					return target.ProductNameExtra;

				case ("Panel"):
					return target.Product?.Panel?.Name;

				// Columns that describe IO rows stay blank on a product row.
				case ("IoType"):
				case ("IoSymbolic"):
				case ("IoSignalType"):
				case ("Module.Function"):
				case ("Description"):
					return null;

				case ("SequenceNumber"):
					return target.SequenceNumber;

				// Only project products carry an external reference id; any other structure shows
				// null.
				case ("ExternalRefId"):
					return (target as IProjectProduct)?.ExternalRefId;
			}

			return null;
		}

		/// <summary> Setzt den Wert einer allgemeinen Zelle für ein bestimmtes Objekt. Der Wert muss für alle betroffenen Eigenschaften gesetzt werden. Um bessere Kosolidierungen in der Historie zu erzeugen, sollten Eigenschaften, die nicht zum Wert der betroffenen Zelle gehören, unbeeinflusst bleiben. </summary>
		/// <param name="type">Der Ansichtstyp.</param> 
		/// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param> 
		/// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param> 
		/// <param name="value">Der Zellwert.</param> 
		public void SetCellValue(TreeViewTypes type, string dataFieldName, ProductStructureBase target, object value)
		{
			throw new NotSupportedException();
		}

		/// <summary> Ermittelt die Liste der Children-Objekte für ein bestimmtes Objekt. </summary> 
		/// <param name="type">Der Ansichtstyp.</param> 
		/// <param name="target">Das Objekt, für das die Children bestimmt werden.</param> 
		/// <returns>Die Liste der Children-Objekte oder null.</returns>
		public IList GetChildObjects(TreeViewTypes type, ProductStructureBase target)
		{
			// Children come in a fixed order: the selected module IOs of the product first, then
			// the project products returned for the IO panel.
			List<IFentavexBase> result= new List<IFentavexBase>();
			// Without a product only the project products are added, and a plain structure without
			// a product yields an empty list, not null.
			if (target.Product != null)
			{
				// Unselected module IOs are left out of the tree.
				result.AddRange(target.Product.ModuleIos.Where(x => x.Selected).ToList());
			}

			if (target is ProjectProduct projectProduct)
			{
				result.AddRange(TreeViewIoPanel.GetAllProjectProductsForIoPanel(projectProduct));
			}
			

			return result;
		}

		/// <summary> Ermittelt den Fehler für eine bestimmte Zelle. </summary>
		/// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param>
		/// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param>
		/// <param name="errorInfo">Die Parameter zur Anzeige der Fehlermeldung.</param>
		public void GetCellError(string dataFieldName, ProductStructureBase target, ErrorInfo errorInfo)
		{
			throw new NotSupportedException();
		}
	}
}
