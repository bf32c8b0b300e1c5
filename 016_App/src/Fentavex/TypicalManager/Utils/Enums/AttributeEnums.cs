/*
 * Enums whose members take implicit values counted from zero in declaration order; many add alias
 * names after their own members that reuse an existing value instead of adding one. Code that
 * stores or compares these must go by the number, since aliases make several names equal and
 * Enum.ToString may return any of them.
 */
namespace Fentavex.TypicalManager.Utils.Enums
{
	/// <summary>
	/// Text is 0, so default(AttributeMainType) is Text, not Unknown (8) or its alias WasNotSet.
	/// </summary>
	public enum AttributeMainType
	{
		Text,
		Numeric,
		Choice,
		Article,
		SelectionList,
		UniqueIdentifier,
		Count,
		TakeOver,
		Unknown,
		Lookup,
		NumericWithUnit,
		NumericWithoutUnit,
		Picture,
		Select,
		Alarm,
		Counter,
		SoftwareFeature,
		Link,
		Block,
		Label,
		Calculation,
		Equation,
		SystemConfiguration,
		DynamicField,
		CalculatedField,
		Attribute,
		/// <summary>
		/// Aliases from here reuse values: Takeover = TakeOver = 7, Countable = Count = 6, UniqueId
		/// and Identifier = 5. A member added after WasNotSet without a value would take 9 and
		/// equal Lookup, so new members go above this block.
		/// </summary>
		Takeover = TakeOver,
		Countable = Count,
		UniqueId = UniqueIdentifier,
		Identifier = UniqueIdentifier,
		LookUp = Lookup,
		WasNotSet = Unknown,
	}
	public enum AttributeCountScope
	{
		Total,
		Level,
		Children,
		AllChildren,
		SingleProduct,
		Panel,
		Station,
		Unit,
		/// <summary>
		/// None is 8 and comes after the real scopes, so default(AttributeCountScope) is Total.
		/// </summary>
		None,
		IO,
		Project,
		// The attribute definition helpers' names for the same scopes.
		ScopeTotal = Total,
		ScopeLevel = Level,
		ScopeChildren = Children,
		ScopeAllChildren = AllChildren,
		ScopeSingleProduct = SingleProduct,
		ScopePanel = Panel,
		ScopeStation = Station,
		ScopeUnit = Unit,
		ScopeProject = Project
	}
	public enum AttributeDefinitionTakeOverType
	{
		Panel,
		PanelAttribute,
		Project,
		ProjectAttribute,
		ProductStructure,
		Tag,
		Product,
		IO,
		IOChannel,
		LocationLogical,
		LocationScada,
		LocationElectrical,
		ProductAttribute,
		CompanyStandard,
		/// <summary>
		/// None is 14, not 0, so default(AttributeDefinitionTakeOverType) is Panel.
		/// </summary>
		None,
		Article,
		Boolean,
		Document,
		IntegerNumber,
		IntegerNumberArea,
		IntegerNumberWithUnit,
		Logo,
		Movie,
		Order,
		Picture,
		PictureIntegerNumber,
		PictureTextArea,
		Text,
		TextArea,
		// The names the attribute definition helpers use for the same sources.
		Io = IO,
		IoChannel = IOChannel,
		SoftwareLogicalLocation = LocationLogical,
		SoftwareScadaLocation = LocationScada,
		ElectricalLocation = LocationElectrical,
		CompanyStandardNumber = CompanyStandard,
		PanelGrid = Panel,
		ProjectNewDocument = Project,
		TagPropertie = Tag,
		ProductInfo = ProductAttribute,
		ProductNewDocument = Product,
		ProductStructureNewDocument = ProductStructure,
		LogicalLocationInfo = LocationLogical,
		ScadaLocationInfo = LocationScada,
		ElectricalLocationInfo = LocationElectrical,
		/// <summary>
		/// IO (7) now has the names Io and FunctionalSchemeProduct too, and IOChannel (8) has
		/// IoChannel and IoModuleBios.
		/// </summary>
		FunctionalSchemeProduct = IO,
		IoModuleBios = IOChannel,
	}
	/// <summary>
	/// This enum and each property enum after it through AttributeCompanyStandardType, plus the two
	/// location enums, start at None = 0, so their default value is None.
	/// </summary>
	public enum AttributePanelType
	{
		None,
		Attribute,
		Name,
		Description,
		/// <summary>
		/// Panel is 1, the same as Attribute.
		/// </summary>
		Panel = Attribute
	}
	public enum AttributeProjectType
	{
		None,
		Attribute,
		Name,
		Description,
		ProjectAttribute = Attribute
	}
	public enum AttributeProductStructureType
	{
		None,
		Code,
		Id,
		RefId,
		ImportDate,
		ExternalRefId,
		/// <summary>
		/// ImportDateTime equals ImportDate, 4.
		/// </summary>
		ImportDateTime = ImportDate
	}
	public enum AttributeTagType
	{
		None,
		Id,
		Code,
		CodeDescription,
		IdAsPath,
		CodeAsPath,
		CodeDescriptionAsPath,
		FullCodeDescription,
		CodeDescriptionExtra,
		CodeDescriptionExtraAsPath,
		FullCodeDescriptionAsPath
	}
	public enum AttributeProductType
	{
		None,
		Name,
		Description,
		Id,
		NameAsPath,
		DescriptionAsPath,
		IdAsPath,
		NameExtra,
		NameExtraAsPath,
		FullName,
		FullNameAsPath,
		Attribute,
		Configuration,
		/// <summary>
		/// Device equals Attribute, 11.
		/// </summary>
		Device = Attribute
	}
	public enum AttributeIoType
	{
		None,
		StationCoding,
		StationPosition,
		UnitCoding,
		UnitPosition,
		Position,
		Address,
		Symbolic,
		Text,
		Type,
		Terminal,
		/// <summary>
		/// AdditionalValue1 to AdditionalValue10 take 11 to 20, while IoAdditionalValue01 to
		/// IoAdditionalValue10 start at 58; they are separate values, not aliases, and never
		/// compare equal.
		/// </summary>
		AdditionalValue1,
		AdditionalValue2,
		AdditionalValue3,
		AdditionalValue4,
		AdditionalValue5,
		AdditionalValue6,
		AdditionalValue7,
		AdditionalValue8,
		AdditionalValue9,
		AdditionalValue10,
		Channel,
		IsSpare,
		SignalType,
		ProductName,
		ProductNameExtra,
		ProductFullName,
		ProductId,
		ProductDescription,
		TagCode,
		TagId,
		TagCodeDescription,
		StructureCode,
		StructureId,
		FullTagCodeDescription,
		TagCodeDescriptionExtra,
		TagIdAsPath,
		TagCodeAsPath,
		TagCodeDescriptionAsPath,
		TagCodeDescriptionExtraAsPath,
		FullTagCodeDescriptionAsPath,
		StationName,
		UnitName,
		/// <summary>
		/// StationProductAttribute is 43, UnitProductAttribute 44 and IoModuleAttribute 45;
		/// Station, CommonIO, IO and StationAttribute equal 43, Unit, UnitIO, Product and
		/// UnitAttribute equal 44, and IoModule, StationIOChannel and Module equal 45.
		/// </summary>
		StationProductAttribute,
		UnitProductAttribute,
		IoModuleAttribute,
		UnitTagId,
		UnitProductId,
		UnitStructureId,
		UnitProductName,
		UnitProductNameExtra,
		StationTagId,
		StationProductId,
		StationStructureId,
		StationProductName,
		StationProductNameExtra,
		IsLocked,
		Priority,
		IoAdditionalValue01,
		IoAdditionalValue02,
		IoAdditionalValue03,
		IoAdditionalValue04,
		IoAdditionalValue05,
		IoAdditionalValue06,
		IoAdditionalValue07,
		IoAdditionalValue08,
		IoAdditionalValue09,
		IoAdditionalValue10,
		IoModuleCoding,
		IoModuleName,
		IoModulePosition,
		IoModuleProductId,
		IoModuleProductName,
		IoModuleProductNameExtra,
		IoModuleProductStructureId,
		IoModuleProductTagId,
		IoModuleTextId,
		IoSignalType,
		IoStationCoding,
		IoStationName,
		IoStationPosition,
		IoStationProductId,
		IoStationProductName,
		IoStationProductNameExtra,
		IoStationProductStructureId,
		IoStationProductTagId,
		IoSymbolicName,
		IoSymbolicTextId,
		IoTerminal,
		IoTextItem,
		IoType,
		ModuleChannelConfiguration,
		StructurePath,
		Tag01,
		Tag02,
		Tag03,
		Tag04,
		Tag05,
		Tag06,
		Tag07,
		Tag08,
		Tag09,
		Tag10,
		// What a station, unit or IO module take-over reads, and the kinds of IO attributes: the
		// product-attribute members their value lists offer, so a value stored under one name is
		// read back under the other.
		Station = StationProductAttribute,
		Unit = UnitProductAttribute,
		IoModule = IoModuleAttribute,
		CommonIO = StationProductAttribute,
		UnitIO = UnitProductAttribute,
		StationIOChannel = IoModuleAttribute,
		// The take-over subtype screen's names for the same three.
		IO = StationProductAttribute,
		Product = UnitProductAttribute,
		Module = IoModuleAttribute,
		// The attribute definition helpers' names for the same properties.
		FulltagCodeDescription = FullTagCodeDescription,
		FulltagCodeDescriptionAsPath = FullTagCodeDescriptionAsPath,
		StationAttribute = StationProductAttribute,
		UnitAttribute = UnitProductAttribute,
	}
	public enum AttributeCompanyStandardType
	{
		None,
		Name
	}
	public enum AttributeMutation
	{
		New,
		Edit,
		Copy,
		/// <summary>A change of an attribute that is already in use.</summary>
		WithinInUse,
		/// <summary>
		/// Standard equals New (0) and CopyBaseType equals Copy (2), so neither adds a value.
		/// </summary>
		Standard = New,
		CopyBaseType = Copy,
	}
	public enum AttributeLookUpItemListType
	{
		Text,
		Numeric
	}
	public enum AttributeSoftwareLocationType
	{
		None,
		Name,
		Description,
		ParentName,
		ParentDescription
	}
	public enum AttributeElectricalLocationType
	{
		None,
		LevelName,
		LevelDescription,
		PageNumber,
		PageModuleDescription
	}
	public enum AttributeIdentifierType
	{
		/// <summary>
		/// Guid is 0, the default.
		/// </summary>
		Guid,
		Numeric
	}
}
