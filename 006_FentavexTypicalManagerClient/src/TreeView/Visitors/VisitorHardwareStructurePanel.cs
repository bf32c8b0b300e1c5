using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
	/// <summary> Visitor für Panel </summary>
	internal class VisitorHardwareStructurePanel : IVisitorTreeView<Panel>
	{
		/// <summary> Konstruktor. </summary>
		public VisitorHardwareStructurePanel()
		{ }

		/// <summary> Ermittelt den Wert einer allgemeinen Zelle für ein bestimmtes Objekt. </summary>
		/// <param name="type">Der Ansichtstyp.</param> 
		/// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param> 
		/// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param> 
		/// <returns>Der Zellwert.</returns> 
		public object GetCellValue(TreeViewTypes type, string dataFieldName, Panel target)
		{
			// Only the type label and the structure id are filled. Every other column of a panel
			// row reads null and stays blank.
			switch (dataFieldName)
			{
				case ("TypeDisp"):
					return "Panel";

				case ("StructureId"):
					return target.Name;
			}
			return null;
		}

		/// <summary> Setzt den Wert einer allgemeinen Zelle für ein bestimmtes Objekt. Der Wert muss für alle betroffenen Eigenschaften gesetzt werden. Um bessere Kosolidierungen in der Historie zu erzeugen, sollten Eigenschaften, die nicht zum Wert der betroffenen Zelle gehören, unbeeinflusst bleiben. </summary>
		/// <param name="type">Der Ansichtstyp.</param> 
		/// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param> 
		/// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param> 
		/// <param name="value">Der Zellwert.</param> 
		public void SetCellValue(TreeViewTypes type, string dataFieldName, Panel target, object value)
		{
			// Panel rows are read-only in this view, and any edit attempt throws.
			throw new System.NotSupportedException();
		}

		/// <summary> Ermittelt die Liste der Children-Objekte für ein bestimmtes Objekt. </summary> 
		/// <param name="type">Der Ansichtstyp.</param> 
		/// <param name="target">Das Objekt, für das die Children bestimmt werden.</param> 
		/// <returns>Die Liste der Children-Objekte oder null.</returns>
		public IList GetChildObjects(TreeViewTypes type, Panel target)
		{
			// There is one child per IO station, in station order, and each is shown as that
			// station's hardware product.
			return target.IoStations.Select(x => x.HardwareProduct).ToList();
		}

		/// <summary> Ermittelt den Fehler für eine bestimmte Zelle. </summary>
		/// <param name="dataFieldName">Der Name des Datenfeldes der Zelle.</param>
		/// <param name="target">Das Objekt, für das die Zelle bestimmt wird.</param>
		/// <param name="errorInfo">Die Parameter zur Anzeige der Fehlermeldung.</param>
		public void GetCellError(string dataFieldName, Panel target, ErrorInfo errorInfo)
		{
			// Panel rows have no cell validation, so asking for an error throws.
			throw new System.NotSupportedException();
		}
	}
}
