namespace Fentavex.TypicalManager.Common.UI.Enums
{
	/// <summary>
	/// The lower-case first member is the default value. Other names are used exactly as written.
	/// </summary>
	public enum TreeViewTypes
	{
		unknown,
		Products,
		ProductDetailsLibrary,
		ProductDetailsProject,
		LogicalLocation,
		ScadaLocation,
		ProjectIoPanel,
		ProjectIoPosition,
		ProjectElectricalLocation,
		ProjectElectricalLocationCogineer,
		ProjectElectricalLocationSeeElectrical,
		ProjectElectricalLocationAutoCAD,
		ProjectElectricalLocationEecOne,
		ProjectElectricalPanel,
		ProjectDocumentDesignNavigation,
		DocumentLocationFormat,
		ProjectStructure,
		HardwareStructure,
		AttributeRelation,
		SourceLibraryProductInterface,
		SourceProjectProductInterface,
		SystemSetting,
		TagCodeFormat
	}
}
