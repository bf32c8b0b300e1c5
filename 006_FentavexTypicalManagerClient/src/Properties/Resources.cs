/*
 * Supplies every text and image the client asks for without reading any resource file. All text
 * members end in GetString. The many lookup helpers and extension methods forward a key and
 * optional arguments to it. Each text property calls T instead, whose CallerMemberName parameter
 * turns the property's own name into the key. Image properties build a new Bitmap of the stated
 * size on every read, so nothing is cached or shared between calls. The class has no fields, so
 * each result depends only on the name and arguments passed in.
 */
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Fentavex.TypicalManager.Client.Properties
{
	/// <summary>
	/// The client's texts and images. The resource files are not part of the sources: a text is its name in brackets,
	/// followed by its arguments, an image an empty bitmap of its size (the splash image a plain dark one).
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Puts the bracketed name first and the string form of each argument after it, joined by
		/// single spaces. With no arguments Concat adds nothing, so GetString("Caption_Close")
		/// gives "[Caption_Close]" with no trailing space.
		/// GetString("Info_Imported_ElectricalTypicals", 3) gives
		/// "[Info_Imported_ElectricalTypicals] 3". A null element becomes null through
		/// a?.ToString(), which string.Join writes as empty, so GetString("N", (object)null) gives
		/// "[N] " with a trailing space. An argument that itself contains spaces cannot be told
		/// apart from several separate arguments in the result.
		/// </summary>
		internal static string GetString(string name, params object[] args) => string.Join(" ", new[] { $"[{name}]" }.Concat(args.Select(a => a?.ToString())));

		/// <summary>
		/// The compiler fills name with the calling member's name when no argument is given. Inside
		/// a property getter the key is therefore the property name: Caption_Close yields
		/// "[Caption_Close]". Renaming a property changes the text it returns, and anything
		/// comparing against the old bracketed text stops matching. T passes no arguments, which is
		/// why the members that take values call GetString with nameof instead.
		/// </summary>
		static string T([CallerMemberName] string name = null) => GetString(name);

		/// <summary>
		/// Forwards name unchanged. Like the other single-name helpers in this class, it returns
		/// exactly "[name]", so all of them give the same result for the same key.
		/// </summary>
		internal static string TmClientApplication_GetString(string name) => GetString(name);

		/// <summary>
		/// Extension form on string: "Button_Add".GetResourceString(2) gives "[Button_Add] 2".
		/// Because it is an extension, a caller can use it on any string value, including one built
		/// at run time.
		/// </summary>
		internal static string GetResourceString(this string name, params object[] args) => GetString(name, args);

		/// <summary>
		/// GetResFromKey, GetResourceText and GetLabeltext pass no arguments. Each returns only the
		/// bracketed key, for instance GetLabeltext("Gridheader_Name") gives "[Gridheader_Name]".
		/// </summary>
		internal static string GetResFromKey(string name) => GetString(name);

		internal static string GetResourceText(string name) => GetString(name);

		internal static string GetLabeltext(string name) => GetString(name);

		/// <summary>
		/// Gives the same result as GetResourceString. The arguments array is passed straight
		/// through, so a call with no arguments gives the bare bracketed name.
		/// </summary>
		internal static string GetTranslation(this string name, params object[] args) => GetString(name, args);

		/// <summary>
		/// Each text property below is a getter evaluated on every read. It builds a new string
		/// through T each time and keeps nothing, so the work is repeated on every access.
		/// </summary>
		internal static string Input_RequiredField => T();

		internal static string Caption_Close => T();

		internal static string Caption_Articles => T();

		/// <summary>
		/// The two import/export captions differ only by key, so their texts are
		/// "[Caption_ImportExport_ByDisplayName]" and "[Caption_ImportExport_ByAlias]".
		/// </summary>
		internal static string Caption_ImportExport_ByDisplayName => T();

		internal static string Caption_ImportExport_ByAlias => T();

		internal static string Question_DeleteUsedArticle => T();

		/// <summary>
		/// Has no parameter, so no count can reach its text; it always returns
		/// "[Info_ArticleValueUsedCount]".
		/// </summary>
		internal static string Info_ArticleValueUsedCount => T();

		internal static string Info_CopyToClipboardToSeeAll => T();

		internal static string Caption_Generate => T();

		/// <summary>
		/// Two overloads exist. A call with only the receiver binds to this one, because a
		/// non-params candidate wins over the expanded params form. Both would produce the same
		/// text, since an empty argument list adds nothing after the bracketed name. A null
		/// receiver gives "[]", because interpolating null yields an empty string.
		/// </summary>
		internal static string Translate(this string name) => GetString(name);

		/// <summary>
		/// Chosen once at least one argument is passed: "Caption_Export".Translate("x", 1) gives
		/// "[Caption_Export] x 1".
		/// </summary>
		internal static string Translate(this string name, params object[] args) => GetString(name, args);

		/// <summary>
		/// GetLanguageString, Value, TranslateMenu, GetLocalizedString, TranslateGuiString and
		/// GetTranslatedValue all return "[name]". None of them consults a culture, language or
		/// thread setting.
		/// </summary>
		internal static string GetLanguageString(this string name) => GetString(name);

		internal static string Value(string name) => GetString(name);

		internal static string TranslateMenu(this string name) => GetString(name);

		internal static string GetLocalizedString(this string name) => GetString(name);
		internal static string TranslateGuiString(this string name) => GetString(name);
		/// <summary>
		/// AsResourceString and _w accept arguments and pass them on, so
		/// "Gridheader_Id".AsResourceString(4, 5) gives "[Gridheader_Id] 4 5".
		/// </summary>
		internal static string AsResourceString(this string name, params object[] args) => GetString(name, args);
		internal static string GetTranslatedValue(this string name) => GetString(name);
		internal static string _w(string name, params object[] args) => GetString(name, args);

		/// <summary>
		/// Every image property allocates a new Bitmap on each read, so two reads never return the
		/// same object. Each caller owns what it gets, and nothing in this class disposes it. new
		/// Bitmap(48, 48) creates a blank image of that pixel size.
		/// </summary>
		internal static Bitmap button_48x48_TypMan => new Bitmap(48, 48);

		// The login form draws white labels on the splash image (stretched over its 440x306 panel): its placeholder is of a
		// plain dark colour.
		internal static Bitmap SplashImage { get { var image = new Bitmap(440, 306); using (var g = Graphics.FromImage(image)) g.Clear(Color.DimGray); return image; } }

		/// <summary>
		/// Info_32 and Info_123 differ only in size, 32x32 against 123x123 pixels, and code that
		/// lays them out gets exactly those dimensions.
		/// </summary>
		internal static Bitmap Info_32 => new Bitmap(32, 32);

		internal static Bitmap Info_123 => new Bitmap(123, 123);

		/// <summary>
		/// warning_32 and error_32 are both blank 32x32 bitmaps, like Info_32. The three message
		/// images therefore look identical, and only the caller's choice distinguishes them.
		/// </summary>
		internal static Bitmap warning_32 => new Bitmap(32, 32);

		internal static Bitmap error_32 => new Bitmap(32, 32);

		internal static Bitmap Single_Screen_16 => new Bitmap(16, 16);

		internal static Bitmap Single_Screen_32 => new Bitmap(32, 32);

		internal static Bitmap cross_16 => new Bitmap(16, 16);

		internal static Bitmap cross_32 => new Bitmap(32, 32);

		/// <summary>
		/// Each attribute text returns its own name in brackets. AttributeIdentifier_Guid gives
		/// "[AttributeIdentifier_Guid]" and AttributeIdentifier_Numeric gives
		/// "[AttributeIdentifier_Numeric]", so distinct keys always give distinct texts.
		/// </summary>
		internal static string AttributeIdentifier_Guid => T();

		internal static string AttributeIdentifier_Numeric => T();

		internal static string AttributeMainTypeContainsNoSubtype => T();

		/// <summary>
		/// Takes no count, so its text is the same whether one item is meant or many.
		/// </summary>
		internal static string AttributeOrAttributes => T();

		internal static string Attribute_LookUpItemListNumeric => T();

		internal static string Attribute_LookUpItemListText => T();

		/// <summary>
		/// Keys are used exactly as each property is spelled. ButtonCancel gives "[ButtonCancel]"
		/// while Button_Add gives "[Button_Add]", one without the underscore and one with it.
		/// </summary>
		internal static string ButtonCancel => T();

		internal static string ButtonDelete => T();

		internal static string Button_Add => T();

		internal static string Button_Copy => T();

		internal static string Button_Design => T();

		internal static string Button_DisableCaption => T();

		internal static string Button_EnableCaption => T();

		internal static string Button_Ignore => T();

		internal static string Button_New => T();

		internal static string Button_NewProduct => T();

		internal static string Button_Print => T();

		internal static string Button_SubProducts => T();

		internal static string CaptionManufacturers => T();

		internal static string Caption_ArticleSettings => T();

		internal static string CaptionSelectionLists => T();

		/// <summary>
		/// These properties are listed without blank lines, but each is still its own property
		/// keyed by its own name. A long key such as
		/// WarningAttributeInUseInExpressionOfOtherAttributes is kept whole inside the brackets,
		/// never shortened.
		/// </summary>
		internal static string Caption_ActivateValueSet => T();
		internal static string Caption_EditCountFilterString => T();
		internal static string Caption_AttributeDefinitionSubtype => T();
		internal static string Caption_AttributeDefinitionValue => T();
		internal static string Caption_ChannelNr => T();
		internal static string Caption_Attribute => T();
		internal static string Caption_SelectArticle => T();
		internal static string Remove_AttributeExpression => T();
		internal static string WarningAttributeInUseInExpressionOfOtherAttributes => T();
		internal static string Warning_ModuleDoesNotContainsAllKeyAttributesForValueset => T();

		internal static string Caption_AddSubProducts => T();

		internal static string Caption_Attributes => T();

		internal static string Caption_Configure => T();

		internal static string Caption_Configuration => T();

		internal static string Caption_CopyAndChangeData => T();

		internal static string Caption_CopyAttributeDefinition => T();

		internal static string Caption_CreateModules => T();

		internal static string Caption_DeactivateValueSet => T();

		internal static string Caption_Document => T();

		internal static string Caption_DocumentTypicals => T();

		internal static string Caption_DocumentTemplateDetails => T();

		internal static string Caption_EditAttributeDefinition => T();

		internal static string Caption_Electrical => T();

		internal static string Caption_ElectricalTypicalConfiguration => T();

		internal static string Caption_ElectricalTypicals => T();

		internal static string Caption_Export => T();

		internal static string Caption_FindAllReferences => T();

		internal static string Caption_Import => T();

		internal static string Caption_ImportElectricalLocation => T();

		internal static string Caption_ImportHardwareStructure => T();

		internal static string Caption_ImportIoSymbolic => T();

		internal static string Caption_ImportValueSet => T();

		internal static string Caption_InterfaceAttributes => T();

		internal static string Caption_Interfaces => T();

		internal static string Caption_Io => T();

		internal static string Caption_LibraryDetail => T();

		internal static string Caption_Logical => T();
		internal static string Caption_LogicalTypicals => T();

		/// <summary>
		/// The three menu item captions and the Fixed_Column images further down are linked by name
		/// only. Neither holds any state, so nothing in this class ties one to the other.
		/// </summary>
		internal static string Caption_MenuItem_LeftFixed => T();

		internal static string Caption_MenuItem_NotFixed => T();

		internal static string Caption_MenuItem_RightFixed => T();

		internal static string Caption_NewAttributeDefinition => T();

		internal static string Caption_Scada => T();
		internal static string Caption_RemovePreference => T();

		internal static string Caption_ScadaTemplates => T();

		internal static string Caption_ScadaTypicals => T();

		internal static string Caption_SelectAttributeRelationType => T();

		internal static string Caption_SelectModuleIo => T();

		internal static string Caption_Select_Source_Interface => T();

		internal static string Caption_SetPreference => T();

		internal static string Caption_Symbolics => T();

		internal static string Caption_Texts => T();

		internal static string Caption_TypicalVariables => T();

		internal static string Caption_ValueSets => T();

		internal static string ClearConfigurations => T();

		internal static string ConfigurationInUse => T();

		internal static string ConfigureDefaultOff => T();

		/// <summary>
		/// Takes the key as a parameter rather than from the caller's name.
		/// CurrentLanguageValue("Menu_Library") therefore equals the Menu_Library property's text,
		/// "[Menu_Library]".
		/// </summary>
		internal static string CurrentLanguageValue(string name) => GetString(name);

		/// <summary>
		/// The digit is only part of the key. The text is "[Delete_1_Item]", and no count is
		/// inserted into it.
		/// </summary>
		internal static string Delete_1_Item => T();

		internal static string DuplicateValue => T();

		/// <summary>
		/// Neither import-file error names a column or a key value. Both have no parameters, so
		/// each text is only its bracketed key.
		/// </summary>
		internal static string Error_ImportFile_DoesntHaveColumn => T();

		internal static string Error_ImportFile_HasNoKeyValue => T();

		internal static string Excel_SaveDialogCaption => T();

		internal static string ExistingItemNotFound => T();

		internal static string Export_AdditionalValues => T();

		/// <summary>
		/// The three fixed-column images are all blank 16x16 bitmaps, so switching between them
		/// shows no visible change. They differ only as separate objects.
		/// </summary>
		internal static Bitmap Fixed_Column_Left => new Bitmap(16, 16);

		internal static Bitmap Fixed_Column_None => new Bitmap(16, 16);

		internal static Bitmap Fixed_Column_Right => new Bitmap(16, 16);

		/// <summary>
		/// GridHeaderConfigurationStatus, Gridheader_Name and GridheaderIoText use three spellings
		/// of the same prefix, and each text repeats its own spelling, for example
		/// "[GridheaderIoText]". A search for header texts has to cover all three forms.
		/// </summary>
		internal static string GridHeaderConfigurationStatus => T();

		internal static string GridHeaderDerived => T();

		internal static string GridHeaderEncoding => T();

		internal static string GridHeaderTypicalName => T();

		internal static string GridHeader_Allowed => T();

		internal static string GridHeader_ApplicableFor => T();

		internal static string GridHeader_ExternalRefId => T();

		internal static string GridHeader_LibraryEnabled => T();

		internal static string GridHeader_ModuleName => T();

		internal static string GridHeader_ProjectEnabled => T();

		internal static string GridheaderIoLinkFunction => T();

		internal static string GridheaderIoLinkModule => T();

		internal static string GridheaderIoLinkSymbolic => T();

		internal static string GridheaderIoSymbolic => T();

		internal static string GridheaderIoText => T();

		internal static string GridheaderSymbolic => T();

		internal static string Gridheader_Attribute => T();

		internal static string Gridheader_AttributeFilter => T();

		internal static string Gridheader_Channel => T();

		internal static string Gridheader_Dashboard => T();

		internal static string Gridheader_Default => T();

		internal static string Gridheader_Description => T();

		internal static string Gridheader_DocumentName => T();

		internal static string Gridheader_UserName => T();

		internal static string Gridheader_DateModified => T();

		/// <summary>
		/// These three messages sit between header keys but behave like every other property here:
		/// a bracketed name with no arguments.
		/// </summary>
		internal static string Warning_NoDocumentsSelectedToFilter => T();

		internal static string Error_CannotFilterMultipleDocuments => T();

		internal static string Error_CannotDesignMultipleDocuments => T();

		internal static string Gridheader_Document => T();

		internal static string Gridheader_DocumentLocation => T();

		internal static string Gridheader_DocumentType => T();

		internal static string Gridheader_DocumentTypicalName => T();

		internal static string Gridheader_Electrical => T();

		/// <summary>
		/// The six location level headers are numbered 1 to 6 in their keys. Each is a separate
		/// property, so a seventh level would need a new property here.
		/// </summary>
		internal static string Gridheader_ElectricalLocationLevel1 => T();

		internal static string Gridheader_ElectricalLocationLevel2 => T();

		internal static string Gridheader_ElectricalLocationLevel3 => T();

		internal static string Gridheader_ElectricalLocationLevel4 => T();

		internal static string Gridheader_ElectricalLocationLevel5 => T();

		internal static string Gridheader_ElectricalLocationLevel6 => T();

		internal static string Gridheader_ElectricalTypicalName => T();

		internal static string Gridheader_Enable => T();

		internal static string Gridheader_DocumentTypicalFilter => T();

		internal static string Gridheader_FileName => T();

		internal static string Gridheader_FullTagCodeDescriptionAsPath => T();

		internal static string Gridheader_Function => T();

		internal static string Gridheader_Group => T();

		internal static string Gridheader_HardwareConfigName => T();

		internal static string Gridheader_IOPreferenceChannel => T();

		internal static string Gridheader_IOTypeDescription => T();

		internal static string Gridheader_Id => T();

		internal static string Gridheader_IdOrName => T();

		internal static string Gridheader_InUse => T();

		internal static string Gridheader_IoAdditionalValue => T();

		internal static string Gridheader_IoAddress => T();

		internal static string Gridheader_IoChannel => T();

		internal static string Gridheader_IoCpuUnitName => T();

		internal static string Gridheader_IoFormatName => T();

		internal static string Gridheader_IoPanelName => T();

		internal static string Gridheader_IoPriority => T();

		internal static string Gridheader_IoSignalType => T();

		internal static string Gridheader_IoStationCoding => T();

		internal static string Gridheader_IoStationName => T();

		internal static string Gridheader_IoStationNumberOfSlots => T();

		internal static string Gridheader_IoTerminal => T();

		internal static string Gridheader_IoType => T();

		internal static string Gridheader_IoTypeStartAddress => T();

		internal static string Gridheader_IoUnitCoding => T();

		internal static string Gridheader_IoUnitDescription => T();

		internal static string Gridheader_IoUnitName => T();

		internal static string Gridheader_IoUtilityUnitName => T();

		internal static string Gridheader_IsRemoteIo => T();

		internal static string Gridheader_IsTemplate => T();

		internal static string Gridheader_Lock => T();

		internal static string Gridheader_LogicalTemplate => T();

		internal static string Gridheader_LogicalTemplateType => T();

		internal static string Gridheader_LogicalTypical => T();

		internal static string Gridheader_ModuleFunction => T();

		internal static string Gridheader_Name => T();

		internal static string Gridheader_NameExtra => T();

		internal static string Gridheader_NewPage => T();

		internal static string Gridheader_NewPageNumber => T();

		internal static string Gridheader_NewTemplate => T();

		internal static string Gridheader_PageNumber => T();

		internal static string Gridheader_PanelDescription => T();

		internal static string Gridheader_PanelName => T();

		/// <summary>
		/// Caption_ProjectPanels and IOPanel_AssignPanelToChildProducts sit among the grid headers.
		/// Their position in the class changes nothing; their texts are still
		/// "[Caption_ProjectPanels]" and "[IOPanel_AssignPanelToChildProducts]".
		/// </summary>
		internal static string Caption_ProjectPanels => T();

		internal static string IOPanel_AssignPanelToChildProducts => T();

		internal static string Gridheader_Position => T();

		internal static string Gridheader_ProductFullNameAsPath => T();

		internal static string Gridheader_ProductId => T();

		internal static string Gridheader_ProductName => T();

		internal static string Gridheader_ProductNameExtra => T();

		internal static string Gridheader_ScadaTemplate => T();

		internal static string Gridheader_ScadaTypical => T();

		internal static string Gridheader_Selected => T();

		internal static string Gridheader_SequenceNumber => T();

		internal static string Gridheader_StructureCode => T();

		internal static string Gridheader_StructureId => T();

		internal static string Gridheader_SubGroup => T();

		internal static string Gridheader_TagCode => T();

		internal static string Gridheader_TagCodeDescription => T();

		internal static string Gridheader_TagCodeDescriptionExtra => T();

		internal static string Gridheader_TagId => T();

		internal static string Gridheader_TemplateName => T();

		internal static string Gridheader_TemplateType => T();

		internal static string Gridheader_Type => T();

		internal static string Gridheader_Types => T();

		internal static string Gridheader_Typical => T();

		internal static string Gridheader_TypicalImportDate => T();

		internal static string Gridheader_TypicalManufacturer => T();

		internal static string Gridheader_TypicalUser => T();

		internal static string Gridheader_TypicalVariable => T();

		internal static string Gridheader_TypicalVariableAttributeStatus => T();

		internal static string Gridheader_TypicalVariableType => T();

		internal static string Gridheader_TypicalVariableValue => T();

		internal static string Gridheader_Value => T();

		internal static string Gridheader_ValueSet => T();

		internal static string Gridheader_ValueSetKeyNames => T();

		/// <summary>
		/// HasRelation is an image, not a flag. Reading it gives a new blank 16x16 bitmap, never a
		/// bool.
		/// </summary>
		internal static Bitmap HasRelation => new Bitmap(16, 16);

		internal static string Input_ValueIsInvalid => T();

		internal static string Info_Imported_DocumentTypicals => T();

		internal static string Info_NoCompanyStandardHeader => T();

		internal static string Info_NoCompanyStandardText => T();

		/// <summary>
		/// This is a method rather than a property so that it can carry the module. nameof keeps
		/// the key equal to the method name, so Info_NoModulePermissionHeader(7) gives
		/// "[Info_NoModulePermissionHeader] 7". A null module is wrapped as one null element and
		/// leaves "[Info_NoModulePermissionHeader] " with a trailing space.
		/// </summary>
		internal static string Info_NoModulePermissionHeader(object module) => GetString(nameof(Info_NoModulePermissionHeader), module);

		internal static string Info_NoModulePermissionText => T();

		internal static string Info_NoProjectHeader => T();

		internal static string Info_NoProjectText => T();

		internal static string Info_NoTeamMembers => T();

		internal static string Info_NoUserPermissionHeader => T();

		internal static string Info_NoUserPermissionText => T();

		/// <summary>
		/// The time is appended through its own ToString, so its format comes from that object and
		/// not from this class. For a DateTime that means the current culture's default format.
		/// </summary>
		internal static string Info_RefreshedAt(object time) => GetString(nameof(Info_RefreshedAt), time);
		/// <summary>
		/// Info_Imported_ElectricalTypicals(12) gives "[Info_Imported_ElectricalTypicals] 12". The
		/// count is not checked, so zero or a negative number is written as given.
		/// </summary>
		internal static string Info_Imported_ElectricalTypicals(object count) => GetString(nameof(Info_Imported_ElectricalTypicals), count);

		internal static string InterfaceOrInterfaces => T();

		/// <summary>
		/// Returns no text. It forwards the check to Extensions.IsNotEmpty in the utilities
		/// namespace and returns that result unchanged, whatever it decides for null or empty
		/// input.
		/// </summary>
		internal static bool IsNotEmpty(string value) => Fentavex.TypicalManager.Utils.Extensions.Extensions.IsNotEmpty(value);

		internal static string LibraryProductInUse => T();

		internal static string License_InValid => T();

		/// <summary>
		/// Each menu caption has its own key. A nested menu path appears only inside the key:
		/// Menu_Library_Electrical_Typical gives "[Menu_Library_Electrical_Typical]", and no part
		/// of the path is split out or looked up separately.
		/// </summary>
		internal static string Menu_Company => T();

		internal static string Menu_Library => T();

		internal static string Menu_LibraryAttributes_Attributes_And_Selection_List => T();

		internal static string Menu_LibraryDashboard => T();

		internal static string Menu_LibraryIO => T();

		internal static string Menu_LibraryIO_Format => T();

		internal static string Menu_Library_Article => T();

		internal static string Menu_Library_ArticleArticle => T();

		internal static string Menu_Library_Attributes => T();

		internal static string Menu_Library_Attributes_AttributesFilter => T();

		internal static string Menu_Library_Attributes_ShowAttributeRelation => T();

		internal static string Menu_Library_Documentation => T();

		internal static string Menu_Library_Documentation_LocationFormat => T();

		internal static string Menu_Library_Documentation_Module => T();

		internal static string Menu_Library_Documentation_Template => T();

		internal static string Menu_Library_Documentation_Type => T();

		internal static string Menu_Library_Documentation_Typical => T();

		internal static string Menu_Library_Electrical => T();

		internal static string Menu_Library_Electrical_LocationFormat => T();

		internal static string Menu_Library_Electrical_Module => T();

		internal static string Menu_Library_Electrical_Template => T();

		internal static string Menu_Library_Electrical_TemplateType => T();

		internal static string Menu_Library_Electrical_Typical => T();

		internal static string Menu_Library_IO_Module => T();

		internal static string Menu_Library_IO_Station => T();

		internal static string Menu_Library_IO_SymbolicAndText => T();

		internal static string Menu_Library_IO_Type => T();

		internal static string Menu_Library_IO_Unit => T();

		internal static string Menu_Library_Interfaces => T();

		internal static string Menu_Library_Language => T();

		internal static string Menu_Library_LibraryData => T();

		internal static string Menu_Library_Logical => T();

		internal static string Menu_Library_Logical_LocationFormat => T();

		internal static string Menu_Library_Logical_Module => T();

		internal static string Menu_Library_Logical_Template => T();

		internal static string Menu_Library_Logical_TemplateType => T();

		internal static string Menu_Library_Logical_Typical => T();

		internal static string Menu_Library_Manufacturer => T();

		internal static string Menu_Library_Panel => T();

		internal static string Menu_Library_ProductNames => T();

		internal static string Menu_Library_Products => T();

		internal static string Menu_Library_Project => T();

		internal static string Menu_Library_Report => T();

		internal static string Menu_Library_Scada => T();

		internal static string Menu_Library_Scada_LocationFormat => T();

		internal static string Menu_Library_Scada_Module => T();

		internal static string Menu_Library_Scada_Template => T();

		internal static string Menu_Library_Scada_TemplateType => T();

		internal static string Menu_Library_Scada_Typical => T();

		internal static string Menu_Library_Tag => T();

		internal static string Menu_Library_Tag_Code_Formats => T();

		internal static string Menu_Library_Tag_Structure_Format => T();

		internal static string Menu_Library_ValueSet => T();

		internal static string Menu_Manager_AdjustCompanyStandard => T();

		internal static string Menu_Manager_SelectCompanyStandard => T();

		internal static string Menu_Project => T();

		internal static string Menu_ProjectDashboard => T();

		internal static string Menu_ProjectDocuments => T();

		internal static string Menu_ProjectElectrical => T();

		internal static string Menu_ProjectElectricalLocation => T();

		internal static string Menu_ProjectIO => T();

		internal static string Menu_ProjectPanel => T();

		internal static string Menu_ProjectProductStructure => T();

		internal static string Menu_ProjectProject => T();

		internal static string Menu_ProjectReports => T();

		internal static string Menu_Project_ElectricalPanel => T();

		internal static string Menu_Project_EngineeringEngineering => T();

		internal static string Menu_Project_HardwareConfiguration => T();

		internal static string Menu_Project_HardwareStructure => T();

		internal static string Menu_Project_IOPosition => T();

		internal static string Menu_Project_IoPanel => T();

		internal static string Menu_Project_LogicalLocation => T();

		internal static string Menu_Project_ScadaLocation => T();

		/// <summary>
		/// Menu_Projects and Menu_Project differ by one letter, so they return different texts,
		/// "[Menu_Projects]" and "[Menu_Project]".
		/// </summary>
		internal static string Menu_Projects => T();

		internal static string Menu_System => T();

		internal static string Menu_System_LicenseeConfiguration => T();

		internal static string Menu_System_Options => T();

		internal static string Menu_System_Users => T();

		internal static string Menu_System_Users_EditUserProfiles => T();

		internal static string MessageGeneral_EntryNotHandled => T();

		internal static string ModuleOrModules => T();

		internal static string NoProductExists => T();

		/// <summary>
		/// The five obsolete-item choices are separate keys, so their texts stay distinct even
		/// though none names an item. "[ObsoleteItemReplaceBy]" has no replacement appended.
		/// </summary>
		internal static string ObsoleteItemDelete => T();

		internal static string ObsoleteItemDeleteAll => T();

		internal static string ObsoleteItemKeep => T();

		internal static string ObsoleteItemKeepAll => T();

		internal static string ObsoleteItemReplaceBy => T();

		internal static string Preparing_Data => T();

		internal static string ProductConfiguration => T();

		internal static string ProjectSpecifications => T();

		internal static string Question_RemoveUsedAllowedSignalType => T();

		internal static string Question_SureToChangeProduct => T();

		internal static string Question_UpdateProjectView => T();

		internal static string ReloadProjectView => T();

		internal static string Settings_Electrical => T();

		internal static string Settings_Electrical_AutoCAD => T();

		internal static string Settings_Electrical_Eplan => T();

		internal static string Settings_General => T();

		internal static string Show_In_Configuration_Map => T();

		internal static string ToolTip_ModuleIsDerivedFromTypical => T();

		internal static string ToolTip_TemplateAttributeIsDerivedFromTypical => T();

		internal static string TypicalOrTypicals => T();

		internal static string Button_Row => T();

		internal static string Button_SubRow => T();

		internal static string Button_Select => T();

		internal static string Button_Deselect => T();

		/// <summary>
		/// Each row status tooltip returns its key in brackets. None of them takes the row or
		/// configuration it describes.
		/// </summary>
		internal static string Row_Status_Tool_Tip_Text_Child_Configuration_Invalid => T();

		internal static string Row_Status_Tool_Tip_Text_Configuration_Invalid => T();

		internal static string Row_Status_Tool_Tip_Text_Configuration_Valid => T();

		internal static string Row_Status_Tool_Tip_Text_NoProduct => T();

		internal static string Caption_Products => T();

		internal static string Caption_IOModules => T();

		internal static string Caption_DocumentModules => T();

		internal static string Caption_DocumentTemplates => T();

		internal static string Caption_LogicalModules => T();

		internal static string Caption_LogicalTemplates => T();

		internal static string Caption_ScadaModules => T();

		internal static string Caption_ElectricalModules => T();

		internal static string Caption_PageModules => T();

		internal static string Gridheader_AttributeType => T();

		internal static string Gridheader_AttributeGroup => T();

		internal static string Gridheader_CADFieldName => T();

		internal static string Gridheader_Expression => T();

		internal static string Gridheader_Groups => T();

		internal static string Gridheader_ReadOnly => T();

		internal static string Warning_ChangeType_AttributeInUse => T();

		internal static string Menu_Library_SelectionList => T();

		internal static string Caption_FilterString => T();

		/// <summary>
		/// The string becomes one element of the params array, so
		/// Warning_ValueFromExpressionNotAllowed("A1") gives
		/// "[Warning_ValueFromExpressionNotAllowed] A1". An empty string leaves a trailing space
		/// after the key.
		/// </summary>
		internal static string Warning_ValueFromExpressionNotAllowed(string value) => GetString(nameof(Warning_ValueFromExpressionNotAllowed), value);

		/// <summary>
		/// Same shape as the warning above, but keyed by this method's own nameof. The three value
		/// warnings therefore keep their own keys even when given the same value.
		/// </summary>
		internal static string Warning_ValueFromAttributeRelationNotAllowed(string value) => GetString(nameof(Warning_ValueFromAttributeRelationNotAllowed), value);

		internal static string Warning_ValueFromValueSetNotAllowed(string value) => GetString(nameof(Warning_ValueFromValueSetNotAllowed), value);

		internal static string Caption_InUseData => T();

		internal static string Select => T();

		internal static string Allow => T();

		internal static Bitmap Update_in_use => new Bitmap(16, 16);

		internal static string ValueSets => T();

		internal static string Warning_CannotDeleteAllProducts_ProductsAreLocked => T();

		internal static string Warning_CannotLinkTemplateTypicalWrongManufacturer => T();

		internal static string Warning_CheckingTypicalElectrical_AllowPositionChanges => T();

		/// <summary>
		/// No maximum or amount is inserted, so the text is only "[Warning_MaximumAmountExceeded]".
		/// </summary>
		internal static string Warning_MaximumAmountExceeded => T();

		internal static string Warning_NoSelectedScadaTypicals => T();

		internal static string Warning_StartValueNotNumeric => T();

		internal static string Warning_UnCheckingTypicalElectrical_AllowPositionChanges => T();

		/// <summary>
		/// In this block the size suffix matches the size passed to new Bitmap: Article_16 is 16x16
		/// and Article_32 is 32x32. Each read gives a new blank image of that size.
		/// </summary>
		internal static Bitmap AddIcon => new Bitmap(16, 16);

		internal static Bitmap Article_16 => new Bitmap(16, 16);

		internal static Bitmap Article_32 => new Bitmap(32, 32);

		internal static Bitmap Attributes_16 => new Bitmap(16, 16);

		internal static Bitmap Attributes_32 => new Bitmap(32, 32);

		internal static Bitmap Company_Standard_16 => new Bitmap(16, 16);

		internal static Bitmap Company_Standard_32 => new Bitmap(32, 32);

		internal static Bitmap Company_Standard_Select_16 => new Bitmap(16, 16);

		internal static Bitmap Company_Standard_Select_32 => new Bitmap(32, 32);

		internal static Bitmap Dashboard_16 => new Bitmap(16, 16);

		internal static Bitmap Dashboard_32 => new Bitmap(32, 32);

		internal static Bitmap Document_16 => new Bitmap(16, 16);

		internal static Bitmap Document_32 => new Bitmap(32, 32);

		internal static Bitmap DownIcon => new Bitmap(16, 16);

		internal static Bitmap Electrical_16 => new Bitmap(16, 16);

		internal static Bitmap Electrical_32 => new Bitmap(32, 32);

		internal static Bitmap Engineering_16 => new Bitmap(16, 16);

		internal static Bitmap Engineering_32 => new Bitmap(32, 32);

		internal static Bitmap EqualIcon => new Bitmap(16, 16);

		internal static Bitmap Help_32 => new Bitmap(32, 32);

		internal static Bitmap IO_16 => new Bitmap(16, 16);

		internal static Bitmap IO_32 => new Bitmap(32, 32);

		internal static Bitmap IO_OK_16 => new Bitmap(16, 16);

		internal static Bitmap IO_Warning_Filled_16 => new Bitmap(16, 16);

		internal static Bitmap IO_Warning_Open_16 => new Bitmap(16, 16);

		internal static Bitmap Info_16 => new Bitmap(16, 16);

		internal static Bitmap Interfaces_16 => new Bitmap(16, 16);

		internal static Bitmap Interfaces_32 => new Bitmap(32, 32);

		internal static Bitmap Language_16 => new Bitmap(16, 16);

		internal static Bitmap Language_32 => new Bitmap(32, 32);

		internal static Bitmap Library_Data_16 => new Bitmap(16, 16);

		internal static Bitmap Library_Data_32 => new Bitmap(32, 32);

		internal static Bitmap License_Configuration_16 => new Bitmap(16, 16);

		internal static Bitmap License_Configuration_32 => new Bitmap(32, 32);

		internal static Bitmap Location_Format_Blue_16 => new Bitmap(16, 16);

		internal static Bitmap Location_Format_Blue_32 => new Bitmap(32, 32);

		internal static Bitmap Location_Format_Orange_16 => new Bitmap(16, 16);

		internal static Bitmap Location_Format_Orange_32 => new Bitmap(32, 32);

		internal static Bitmap Location_Format_Red_16 => new Bitmap(16, 16);

		internal static Bitmap Location_Format_Red_32 => new Bitmap(32, 32);

		internal static Bitmap Location_Format_Yellow_16 => new Bitmap(16, 16);

		internal static Bitmap Location_Format_Yellow_32 => new Bitmap(32, 32);

		/// <summary>
		/// Both lock images are blank 16x16 bitmaps, so these images alone cannot show locked and
		/// unlocked apart.
		/// </summary>
		internal static Bitmap Lock_Closed_16 => new Bitmap(16, 16);

		internal static Bitmap Lock_Open_16 => new Bitmap(16, 16);

		internal static Bitmap Logical_16 => new Bitmap(16, 16);

		internal static Bitmap Logical_32 => new Bitmap(32, 32);

		internal static Bitmap Module_Blue_16 => new Bitmap(16, 16);

		internal static Bitmap Module_Blue_32 => new Bitmap(32, 32);

		internal static Bitmap Module_Orange_16 => new Bitmap(16, 16);

		internal static Bitmap Module_Orange_32 => new Bitmap(32, 32);

		internal static Bitmap Module_Red_16 => new Bitmap(16, 16);

		internal static Bitmap Module_Red_32 => new Bitmap(32, 32);

		internal static Bitmap Module_Yellow_16 => new Bitmap(16, 16);

		internal static Bitmap Module_Yellow_32 => new Bitmap(32, 32);

		internal static Bitmap Options_16 => new Bitmap(16, 16);

		internal static Bitmap Options_32 => new Bitmap(32, 32);

		internal static Bitmap Panel_16 => new Bitmap(16, 16);

		internal static Bitmap Panel_32 => new Bitmap(32, 32);

		internal static Bitmap Panel_OK_16 => new Bitmap(16, 16);

		internal static Bitmap Panel_Warning_Open_16 => new Bitmap(16, 16);

		internal static Bitmap Product_Names_16 => new Bitmap(16, 16);

		internal static Bitmap Product_Names_32 => new Bitmap(32, 32);

		internal static Bitmap Products_16 => new Bitmap(16, 16);

		internal static Bitmap Products_32 => new Bitmap(32, 32);

		internal static Bitmap ProjectStructure_16 => new Bitmap(16, 16);

		internal static Bitmap ProjectStructure_32 => new Bitmap(32, 32);

		internal static Bitmap ProjectView_32 => new Bitmap(32, 32);

		internal static Bitmap ProjectView_Hourglass_16 => new Bitmap(16, 16);

		internal static Bitmap ProjectView_Refresh_16 => new Bitmap(16, 16);

		internal static Bitmap ProjectView_Valid_16 => new Bitmap(16, 16);

		internal static Bitmap Project_16 => new Bitmap(16, 16);

		internal static Bitmap Project_32 => new Bitmap(32, 32);

		internal static Bitmap Report_16 => new Bitmap(16, 16);

		internal static Bitmap Report_32 => new Bitmap(32, 32);

		/// <summary>
		/// Only some row statuses have a 32 pixel form. Row_Status_OK and Row_Status_Warning_Filled
		/// have one; Row_Status_Default and Row_Status_Warning_Open do not. A 32 pixel lookup has
		/// to stay within the first two.
		/// </summary>
		internal static Bitmap Row_Status_Default_16 => new Bitmap(16, 16);

		internal static Bitmap Row_Status_OK_16 => new Bitmap(16, 16);

		internal static Bitmap Row_Status_OK_32 => new Bitmap(32, 32);

		internal static Bitmap Row_Status_Warning_Filled_16 => new Bitmap(16, 16);

		internal static Bitmap Row_Status_Warning_Filled_32 => new Bitmap(32, 32);

		internal static Bitmap Row_Status_Warning_Open_16 => new Bitmap(16, 16);

		internal static Bitmap Scada_16 => new Bitmap(16, 16);

		internal static Bitmap Scada_32 => new Bitmap(32, 32);

		internal static Bitmap Status_Warning_Filled_16 => new Bitmap(16, 16);

		internal static Bitmap Tag_16 => new Bitmap(16, 16);

		internal static Bitmap Tag_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Blue_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Blue_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Orange_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Orange_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Red_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Red_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Red_Warning_Open_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Type_Blue_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Type_Blue_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Type_Orange_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Type_Orange_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Type_Red_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Type_Red_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Type_Yellow_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Type_Yellow_32 => new Bitmap(32, 32);

		internal static Bitmap Template_Yellow_16 => new Bitmap(16, 16);

		internal static Bitmap Template_Yellow_32 => new Bitmap(32, 32);

		/// <summary>
		/// Ten tree level images, Level1 to Level10, each a blank 16x16 bitmap. Level10 is declared
		/// first, which has no effect, because member order does not matter to callers.
		/// </summary>
		internal static Bitmap Tree_Level10_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level1_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level2_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level3_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level4_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level5_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level6_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level7_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level8_16 => new Bitmap(16, 16);

		internal static Bitmap Tree_Level9_16 => new Bitmap(16, 16);

		internal static Bitmap Typical_Blue_16 => new Bitmap(16, 16);

		internal static Bitmap Typical_Blue_32 => new Bitmap(32, 32);

		internal static Bitmap Typical_Green_16 => new Bitmap(16, 16);

		internal static Bitmap Typical_Orange_16 => new Bitmap(16, 16);

		internal static Bitmap Typical_Orange_32 => new Bitmap(32, 32);

		internal static Bitmap Typical_Red_16 => new Bitmap(16, 16);

		internal static Bitmap Typical_Red_32 => new Bitmap(32, 32);

		internal static Bitmap Typical_Red_Warning_Closed_16 => new Bitmap(16, 16);

		internal static Bitmap Typical_Yellow_16 => new Bitmap(16, 16);

		internal static Bitmap Typical_Yellow_32 => new Bitmap(32, 32);

		internal static Bitmap Users_16 => new Bitmap(16, 16);

		internal static Bitmap Users_32 => new Bitmap(32, 32);

		internal static Bitmap Value_Set_16 => new Bitmap(16, 16);

		internal static Bitmap Value_Set_32 => new Bitmap(32, 32);

		internal static Bitmap attribute_filter_16 => new Bitmap(16, 16);

		internal static Bitmap attribute_filter_32 => new Bitmap(32, 32);

		/// <summary>
		/// copy_24 is the only 24x24 image, so it does not match the 16 and 32 pixel sets.
		/// </summary>
		internal static Bitmap copy_24 => new Bitmap(24, 24);

		/// <summary>
		/// Both filter images are 9x9 bitmaps, the smallest in this class.
		/// </summary>
		internal static Bitmap flat_filter_gray_9 => new Bitmap(9, 9);

		internal static Bitmap flat_filter_solid_9 => new Bitmap(9, 9);

		internal static Bitmap folder_16 => new Bitmap(16, 16);

		internal static Bitmap help_16 => new Bitmap(16, 16);

		internal static Bitmap minus_black_16 => new Bitmap(16, 16);

		internal static Bitmap no_access_rights_32 => new Bitmap(32, 32);

		internal static Bitmap selectionlist_16 => new Bitmap(16, 16);

		internal static Bitmap selectionlist_32 => new Bitmap(32, 32);

		internal static Bitmap support_16 => new Bitmap(16, 16);

		internal static Bitmap support_32 => new Bitmap(32, 32);

		/// <summary>
		/// The save, discard, yes and no captions are fixed bracketed keys; for example Button_Yes
		/// gives "[Button_Yes]".
		/// </summary>
		internal static string Button_DiscardChanges => T();

		internal static string Button_SaveChanges => T();

		internal static string Button_Yes => T();

		internal static string Button_No => T();

		internal static string Gridheader_Scada => T();

		internal static string Gridheader_PageModule => T();

		internal static string Gridheader_OffsetX => T();

		internal static string Gridheader_OffsetY => T();

		internal static string Gridheader_Width => T();

		internal static string Gridheader_Height => T();

		/// <summary>
		/// Neither license message carries a key value in its text; only the resource name is
		/// shown.
		/// </summary>
		internal static string License_Insert_Valid_Key => T();

		internal static string License_Wrong_Key_Detected => T();

		internal static string Error_Account_Not_Available => T();

		internal static string Gridheader_ProjectName => T();

		internal static string Gridheader_ProjectID => T();

		internal static string Caption_AddAndConfigureIoChannels => T();

		internal static string Caption_ProjectPanelIo => T();

		internal static string Caption_SpareIo_Overview => T();

		internal static string DivideIoByCurrentSorting => T();

		internal static string DivideIoByDefaultSorting => T();

		internal static string Error_NoModuleIos => T();

		internal static string Error_NoPanelsToDivideTo => T();

		internal static string Error_NoPanelsToRemoveFrom => T();

		internal static string Error_NoSpareIo => T();

		internal static string GridheaderText => T();

		internal static string Gridheader_IoModule => T();

		internal static string Gridheader_IoModuleFunction => T();

		internal static string Gridheader_IoModuleName => T();

		internal static string Gridheader_IoSymbolicPriority => T();

		internal static string Gridheader_SignalType => T();

		/// <summary>
		/// The channel, station and unit assignment states are seven separate keys. None of them
		/// takes the channel, station or unit it describes.
		/// </summary>
		internal static string IOChannel_Assigned => T();

		internal static string IOChannel_AssignedButSpareIO => T();

		internal static string IOChannel_Unassigned => T();

		internal static string IOStation_AllChannelsAreAssigned => T();

		internal static string IOStation_NotAllChannelsAreAssigned => T();

		internal static string IOUnit_AllChannelsAreAssigned => T();

		internal static string IOUnit_NotAllChannelsAreAssigned => T();

		/// <summary>
		/// The divide and remove questions are fixed texts with no panel count or panel names
		/// inserted, for example "[Question_DivideIoToSelectedPanels]".
		/// </summary>
		internal static string Question_DivideAllSelectedSpareIO => T();

		internal static string Question_DivideAllUnAssignedIO => T();

		internal static string Question_DivideIoToAllPanels => T();

		internal static string Question_DivideIoToSelectedPanels => T();

		internal static string Question_DivideSelectionUnAssignedIO => T();

		internal static string Question_RemoveIoFromAllPanels => T();

		internal static string Question_RemoveIoFromSelectedPanels => T();

		internal static string Question_RemoveSpareIoFromAllPanels => T();

		internal static string Question_RemoveSpareIoFromSelectedPanels => T();

		internal static string Warning_ConfirmIoChannelConfigurationCanBeChangeToLinkIo => T();

		internal static string Warning_NoUnitOrCpuSelected => T();

		internal static string Caption_ImportIoPosition => T();

		internal static string Export_IoPosition => T();

		internal static string Gridheader_IoStationPosition => T();

		internal static string Gridheader_IoUnitPosition => T();

		internal static string Caption_ProductDetails => T();

		internal static string GridHeaderConfigurations => T();

		/// <summary>
		/// The upper-case key is kept as written. The text is
		/// "[LIBRARY_STRUCTURE_GRID_FIELD_PRODUCT_ID]", because the bracketed name is taken from
		/// the property exactly as spelled.
		/// </summary>
		internal static string LIBRARY_STRUCTURE_GRID_FIELD_PRODUCT_ID => T();
	}
}
