/*
 * Serves the application's localized text as strongly typed static string properties backed by one
 * shared ResourceManager. The manager is created lazily on first use and cached in a static field.
 * Every property getter passes a key from ResourceDecoder.Decode and the shared culture to
 * ResourceManager.GetString. Setting Culture therefore changes what every later property read
 * returns, with no per-string caching. Warnings are switched off for the whole file and switched
 * back on after the namespace closes.
 */
#pragma warning disable

namespace App {
    /// <summary>
    /// DebuggerNonUserCode makes the debugger treat these members as non-user code, so under Just
    /// My Code it steps over them. All state is the two static fields below, so the type works as a
    /// static accessor and instances carry nothing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StringResources {
        
        /// <summary>
        /// Holds the lazily created manager and stays null until the ResourceManager getter first
        /// runs. Once set, it is reused by every property for the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Starts as null and is passed unchanged to every GetString call. While it is null,
        /// ResourceManager resolves strings against the calling thread's CurrentUICulture, so one
        /// value serves users of different UI cultures.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// No instance state exists, so the constructor does nothing; every member of interest is
        /// static.
        /// </summary>
        internal StringResources() {
        }
        
        /// <summary>
        /// EditorBrowsable(Advanced) can hide this member from code completion in editors that
        /// honour the attribute, but it stays callable. It is exposed so callers can reach
        /// resources not wrapped by a property below.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built only when the field is still null, so its cost is paid on
                // the first read of any string property or of this property itself.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The resource base name is whatever ResourceDecoder.Decode returns for the
                    // fixed argument 403. The lookup is tied to the assembly that contains
                    // StringResources, so the resources are searched in that assembly and its
                    // satellite assemblies.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceDecoder.Decode(403), typeof(StringResources).Assembly);
                    // The field is assigned only after the constructor has returned, so a reader
                    // that finds it non-null gets a fully built manager.
                    resourceMan = temp;
                }
                // Later calls skip the null branch and return the cached instance.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// This is read and written as static state, so a value set here applies to all callers of
        /// every property in this class, not just to the code that set it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns exactly what was last stored, or null if nothing has been set.
            get {
                return resourceCulture;
            }
            // A culture set here is applied on the next property read, because each getter passes
            // resourceCulture to GetString at call time. Setting null restores the default
            // behaviour of following CurrentUICulture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each getter follows the same path: it first forces creation of the shared manager
        /// through ResourceManager, then calls Decode with its own fixed argument to get the key,
        /// then asks GetString for that key in resourceCulture. Nothing is cached here, so the
        /// decode and the lookup run on every read.
        /// </summary>
        internal static string About_AboutProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(414), resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString returns null when the key is found in no culture along the fallback chain.
        /// Callers that format or concatenate these values must allow for that.
        /// </summary>
        internal static string About_ApplicationVersion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(451), resourceCulture);
            }
        }
        
        internal static string About_DataBaseName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(500), resourceCulture);
            }
        }
        
        internal static string About_DataBaseVersion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(537), resourceCulture);
            }
        }
        
        internal static string About_ImprovementProgram_No {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(580), resourceCulture);
            }
        }
        
        internal static string About_ImprovementProgram_Question {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(635), resourceCulture);
            }
        }
        
        internal static string About_ImprovementProgram_Yes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(702), resourceCulture);
            }
        }
        
        internal static string About_Remote_Compatibility_Active {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(759), resourceCulture);
            }
        }
        
        internal static string About_Rights {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(826), resourceCulture);
            }
        }
        
        internal static string About_ServerName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(851), resourceCulture);
            }
        }
        
        internal static string About_Terms_And_Conditions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(884), resourceCulture);
            }
        }
        
        internal static string Action_Convert_Variable_To_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(937), resourceCulture);
            }
        }
        
        /// <summary>
        /// The property only returns the stored text. Any placeholders in it are filled by the
        /// caller, for example with string.Format, and are not touched here.
        /// </summary>
        internal static string Action_Delete_Many_Of_Total {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1000), resourceCulture);
            }
        }
        
        internal static string Action_Dividing_Typicals_Count {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1055), resourceCulture);
            }
        }
        
        internal static string Action_DoActionForRow_Many_Of_Total {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1116), resourceCulture);
            }
        }
        
        internal static string Action_Insert_Document_Typicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1187), resourceCulture);
            }
        }
        
        internal static string Action_Loading_Dashboard_DataSources {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1250), resourceCulture);
            }
        }
        
        internal static string Action_Processing_Modules_ExcelReport {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1323), resourceCulture);
            }
        }
        
        internal static string Action_Syncing_Many_Of_Total {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1398), resourceCulture);
            }
        }
        
        internal static string Action_UpdatingDocumentVariable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1455), resourceCulture);
            }
        }
        
        internal static string Add_NoLanguagePresent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1518), resourceCulture);
            }
        }
        
        /// <summary>
        /// When resourceCulture (or CurrentUICulture, if it is null) has no entry for a key,
        /// ResourceManager falls back through the parent cultures to the neutral resources before
        /// giving up.
        /// </summary>
        internal static string ApplicationStatus_Alpha {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1561), resourceCulture);
            }
        }
        
        internal static string ApplicationStatus_Beta {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1608), resourceCulture);
            }
        }
        
        internal static string ApplicationStatus_ReleaseCandidate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1653), resourceCulture);
            }
        }
        
        internal static string Article_InUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1722), resourceCulture);
            }
        }
        
        internal static string Attribute_LookUpItemList {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1749), resourceCulture);
            }
        }
        
        internal static string Attribute_LookUpItemListNumeric {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1798), resourceCulture);
            }
        }
        
        internal static string Attribute_LookUpItemListText {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1861), resourceCulture);
            }
        }
        
        internal static string AttributeLookUpItemList_In_Use {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1918), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOver_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(1979), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOver_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2038), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverElectricalLocation_LevelDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2083), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverElectricalLocation_LevelName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2188), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverElectricalLocation_PageModuleDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2279), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverElectricalLocation_PageNumber {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2394), resourceCulture);
            }
        }
        
        /// <summary>
        /// These ten properties differ only in the number passed to Decode. Each one still does its
        /// own independent lookup, so their order in the file has no effect on what they return.
        /// </summary>
        internal static string AttributeTakeOverIo_AdditionalValue1 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2487), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue10 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2560), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue2 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2635), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue3 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2708), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue4 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2781), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue5 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2854), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue6 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(2927), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue7 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3000), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue8 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3073), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_AdditionalValue9 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3146), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_Address {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3219), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_Channel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3274), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_IsSpare {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3329), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_Position {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3384), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_SignalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3441), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_StationCoding {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3502), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_StationPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3569), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_Symbolic {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3640), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_Terminal {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3697), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3754), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_Type {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3803), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_UnitCoding {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3852), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIo_UnitPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3913), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_FullTagCodeDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(3978), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_ProductDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4077), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_ProductFullName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4168), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_ProductId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4253), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_ProductName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4326), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_ProductNameExtra {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4403), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_StructureCode {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4490), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_StructureId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4571), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_TagCode {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4648), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_TagCodeDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4717), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_TagCodeDescriptionExtra {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4808), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverIoChannel_TagId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4909), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(4974), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_DescriptionAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5047), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_FullName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5132), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_FullNameAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5199), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_Id {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5278), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_IdAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5333), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5400), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_NameAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5459), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_NameExtra {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5530), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProduct_NameExtraAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5599), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProductStructure_Code {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5680), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProductStructure_Id {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5757), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverProductStructure_RefId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5830), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverSoftwareLocation_ParentDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(5909), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverSoftwareLocation_ParentName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6012), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_Code {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6101), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_CodeAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6152), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_CodeDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6215), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_CodeDescriptionAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6288), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_CodeDescriptionExtra {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6373), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_CodeDescriptionExtraAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6456), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_FullCodeDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6551), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_FullCodeDescriptionAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6632), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_Id {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6725), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverTag_IdAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6772), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverVariantOption_Options {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6831), resourceCulture);
            }
        }
        
        internal static string AttributeTakeOverVariantOption_Variant {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6908), resourceCulture);
            }
        }
        
        internal static string AttributeType_Choice {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(6985), resourceCulture);
            }
        }
        
        internal static string AttributeType_LookUp {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7026), resourceCulture);
            }
        }
        
        internal static string AttributeType_Numeric {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7067), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromArticle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7110), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromElectricalLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7177), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromLogicalLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7266), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromPanel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7349), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromPanelAttribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7412), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7493), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromProductStructure {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7560), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromProject {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7645), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromProjectAttribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7712), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromScadaLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7797), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromTag {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7876), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverFromVariantOption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(7935), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8014), resourceCulture);
            }
        }
        
        internal static string AttributeType_TakeOverIoChannel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8063), resourceCulture);
            }
        }
        
        internal static string AttributeType_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8126), resourceCulture);
            }
        }
        
        /// <summary>
        /// The properties are read-only. Changing the text means changing the resource data looked
        /// up under the decoded key, not this class.
        /// </summary>
        internal static string Button_Add {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8163), resourceCulture);
            }
        }
        
        internal static string Button_Deselect {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8184), resourceCulture);
            }
        }
        
        internal static string Button_DisableCaption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8215), resourceCulture);
            }
        }
        
        internal static string Button_EnableCaption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8258), resourceCulture);
            }
        }
        
        internal static string Button_Export {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8299), resourceCulture);
            }
        }
        
        internal static string Button_ImportExport {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8326), resourceCulture);
            }
        }
        
        internal static string Button_Location {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8365), resourceCulture);
            }
        }
        
        internal static string Button_New {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8396), resourceCulture);
            }
        }
        
        internal static string Button_NewPlugin {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8417), resourceCulture);
            }
        }
        
        internal static string Button_NewProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8450), resourceCulture);
            }
        }
        
        internal static string Button_No {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8485), resourceCulture);
            }
        }
        
        internal static string Button_Row {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8504), resourceCulture);
            }
        }
        
        internal static string Button_Select {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8525), resourceCulture);
            }
        }
        
        internal static string Button_SubLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8552), resourceCulture);
            }
        }
        
        internal static string Button_SubProducts {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8589), resourceCulture);
            }
        }
        
        internal static string Button_SubRow {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8626), resourceCulture);
            }
        }
        
        internal static string Button_Yes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8653), resourceCulture);
            }
        }
        
        internal static string Caption_AccessRightsDetail {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8674), resourceCulture);
            }
        }
        
        internal static string Caption_AddAndConfigureIoChannels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8727), resourceCulture);
            }
        }
        
        internal static string Caption_AddSubProducts {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8794), resourceCulture);
            }
        }
        
        internal static string Caption_Article {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8839), resourceCulture);
            }
        }
        
        internal static string Caption_Article_Match {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8870), resourceCulture);
            }
        }
        
        internal static string Caption_Articles {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8913), resourceCulture);
            }
        }
        
        internal static string Caption_ArticleSettings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8946), resourceCulture);
            }
        }
        
        internal static string Caption_Attribute_Match {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(8993), resourceCulture);
            }
        }
        
        internal static string Caption_AttributeFilters {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9040), resourceCulture);
            }
        }
        
        internal static string Caption_AttributeRelation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9089), resourceCulture);
            }
        }
        
        internal static string Caption_AttributeRelationProperties {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9140), resourceCulture);
            }
        }
        
        internal static string Caption_Attributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9211), resourceCulture);
            }
        }
        
        internal static string Caption_CategoryAdditionalControls {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9248), resourceCulture);
            }
        }
        
        internal static string Caption_ChangeAttributeTakeOver_SubType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9317), resourceCulture);
            }
        }
        
        internal static string Caption_ChangeAttributeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9396), resourceCulture);
            }
        }
        
        internal static string Caption_ChangeProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9451), resourceCulture);
            }
        }
        
        internal static string Caption_ChannelNr {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9494), resourceCulture);
            }
        }
        
        internal static string Caption_Channels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9529), resourceCulture);
            }
        }
        
        internal static string Caption_Chart_EndDate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9562), resourceCulture);
            }
        }
        
        internal static string Caption_ChoiceTrueFalse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9605), resourceCulture);
            }
        }
        
        internal static string Caption_ClearIoSignalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9652), resourceCulture);
            }
        }
        
        internal static string Caption_Close {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9703), resourceCulture);
            }
        }
        
        internal static string Caption_Configuration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9730), resourceCulture);
            }
        }
        
        internal static string Caption_Configure {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9773), resourceCulture);
            }
        }
        
        internal static string Caption_ConfigureIoChannels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9808), resourceCulture);
            }
        }
        
        internal static string Caption_CopyAndChangeData {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9863), resourceCulture);
            }
        }
        
        internal static string Caption_CopyProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9914), resourceCulture);
            }
        }
        
        internal static string Caption_DescriptionDetail {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(9953), resourceCulture);
            }
        }
        
        internal static string Caption_DeselectInVariantAndOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10004), resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resource set can be found at all for the base name from Decode(403), GetString
        /// raises a MissingManifestResourceException on the first read. That is different from the
        /// null result for a single missing key.
        /// </summary>
        internal static string Caption_DivideSpareIoAll {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10075), resourceCulture);
            }
        }
        
        internal static string Caption_DivideSpareIoSelection {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10124), resourceCulture);
            }
        }
        
        internal static string Caption_Document {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10185), resourceCulture);
            }
        }
        
        internal static string Caption_DocumentModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10218), resourceCulture);
            }
        }
        
        internal static string Caption_DocumentNavigation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10265), resourceCulture);
            }
        }
        
        internal static string Caption_DocumentTemplateDetails {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10318), resourceCulture);
            }
        }
        
        internal static string Caption_DocumentTemplates {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10381), resourceCulture);
            }
        }
        
        internal static string Caption_DocumentTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10432), resourceCulture);
            }
        }
        
        internal static string Caption_Electrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10481), resourceCulture);
            }
        }
        
        internal static string Caption_ElectricalLocationLevels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10518), resourceCulture);
            }
        }
        
        internal static string Caption_ElectricalModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10583), resourceCulture);
            }
        }
        
        internal static string Caption_ElectricalTemplates {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10634), resourceCulture);
            }
        }
        
        internal static string Caption_ElectricalTypicalConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10689), resourceCulture);
            }
        }
        
        internal static string Caption_ElectricalTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10766), resourceCulture);
            }
        }
        
        internal static string Caption_ElectricalTypicalVariable_Attribute_Status {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10819), resourceCulture);
            }
        }
        
        internal static string Caption_EngineeringSettings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10920), resourceCulture);
            }
        }
        
        internal static string Caption_FileViewer {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(10975), resourceCulture);
            }
        }
        
        internal static string Caption_Generate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11012), resourceCulture);
            }
        }
        
        internal static string Caption_Import {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11045), resourceCulture);
            }
        }
        
        internal static string Caption_ImportAdditionalValues {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11074), resourceCulture);
            }
        }
        
        internal static string Caption_ImportArticleValues {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11135), resourceCulture);
            }
        }
        
        internal static string Caption_ImportElectricalLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11190), resourceCulture);
            }
        }
        
        internal static string Caption_ImportEngineering {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11255), resourceCulture);
            }
        }
        
        internal static string Caption_ImportExport {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11306), resourceCulture);
            }
        }
        
        internal static string Caption_ImportExport_ByRefId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11347), resourceCulture);
            }
        }
        
        internal static string Caption_ImportExport_ByStructureId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11404), resourceCulture);
            }
        }
        
        internal static string Caption_ImportExport_ByTagId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11473), resourceCulture);
            }
        }
        
        internal static string Caption_ImportHardwareConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11530), resourceCulture);
            }
        }
        
        internal static string Caption_ImportIoPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11601), resourceCulture);
            }
        }
        
        internal static string Caption_ImportIoSymbolic {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11650), resourceCulture);
            }
        }
        
        internal static string Caption_ImportLanguageValues {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11699), resourceCulture);
            }
        }
        
        internal static string Caption_ImportLibraryDataAttribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11756), resourceCulture);
            }
        }
        
        internal static string Caption_ImportNumericValues {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11825), resourceCulture);
            }
        }
        
        internal static string Caption_ImportTagCodeFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11880), resourceCulture);
            }
        }
        
        internal static string Caption_ImportValueSet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11935), resourceCulture);
            }
        }
        
        internal static string Caption_InformationDetail {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(11980), resourceCulture);
            }
        }
        
        internal static string Caption_InterfaceAttributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12031), resourceCulture);
            }
        }
        
        internal static string Caption_Interfaces {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12086), resourceCulture);
            }
        }
        
        internal static string Caption_Io {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12123), resourceCulture);
            }
        }
        
        internal static string Caption_IO_Match {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12144), resourceCulture);
            }
        }
        
        internal static string Caption_IoChannel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12177), resourceCulture);
            }
        }
        
        internal static string Caption_IoCPUs {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12212), resourceCulture);
            }
        }
        
        internal static string Caption_IoFormatConfigElements {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12241), resourceCulture);
            }
        }
        
        internal static string Caption_IoFormatConfigElementTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12302), resourceCulture);
            }
        }
        
        internal static string Caption_IOModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12371), resourceCulture);
            }
        }
        
        internal static string Caption_IoOverview {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12404), resourceCulture);
            }
        }
        
        internal static string Caption_IoOverview_Total {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12441), resourceCulture);
            }
        }
        
        internal static string Caption_IoSignalTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12490), resourceCulture);
            }
        }
        
        internal static string Caption_IoStations {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12533), resourceCulture);
            }
        }
        
        internal static string Caption_IoTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12570), resourceCulture);
            }
        }
        
        internal static string Caption_IoTypeStartAddresses {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12601), resourceCulture);
            }
        }
        
        internal static string Caption_IoUnits {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12658), resourceCulture);
            }
        }
        
        internal static string Caption_IoUtilities {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12689), resourceCulture);
            }
        }
        
        internal static string Caption_LibraryDataView_DataViewDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12728), resourceCulture);
            }
        }
        
        internal static string Caption_LibraryDataView_DataViewName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12815), resourceCulture);
            }
        }
        
        internal static string Caption_LibraryDataView_RelationViewDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12888), resourceCulture);
            }
        }
        
        internal static string Caption_LibraryDataView_RelationViewName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(12983), resourceCulture);
            }
        }
        
        internal static string Caption_LibraryDataViewType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13064), resourceCulture);
            }
        }
        
        internal static string Caption_LibraryDetail {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13119), resourceCulture);
            }
        }
        
        internal static string Caption_LinkDefinitionDetail {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13162), resourceCulture);
            }
        }
        
        internal static string Caption_LocationFormat_LevelDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13219), resourceCulture);
            }
        }
        
        internal static string Caption_LocationFormat_LevelName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13298), resourceCulture);
            }
        }
        
        internal static string Caption_LocationFormat_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13363), resourceCulture);
            }
        }
        
        internal static string Caption_LocationLevels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13434), resourceCulture);
            }
        }
        
        internal static string Caption_Logical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13479), resourceCulture);
            }
        }
        
        internal static string Caption_LogicalModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13510), resourceCulture);
            }
        }
        
        internal static string Caption_LogicalTemplates {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13555), resourceCulture);
            }
        }
        
        internal static string Caption_LogicalTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13604), resourceCulture);
            }
        }
        
        internal static string Caption_Manufacturers {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13651), resourceCulture);
            }
        }
        
        internal static string Caption_MenuItem_LeftFixed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13694), resourceCulture);
            }
        }
        
        internal static string Caption_MenuItem_NotFixed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13747), resourceCulture);
            }
        }
        
        internal static string Caption_MenuItem_RightFixed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13798), resourceCulture);
            }
        }
        
        internal static string Caption_NewChannels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13853), resourceCulture);
            }
        }
        
        internal static string Caption_NewProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13892), resourceCulture);
            }
        }
        
        internal static string Caption_No_Attribute_Found {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13929), resourceCulture);
            }
        }
        
        internal static string Caption_No_Match {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(13982), resourceCulture);
            }
        }
        
        internal static string Caption_Numeric {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14015), resourceCulture);
            }
        }
        
        internal static string Caption_Options {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14046), resourceCulture);
            }
        }
        
        internal static string Caption_PageModuleDetails {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14077), resourceCulture);
            }
        }
        
        internal static string Caption_PageModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14128), resourceCulture);
            }
        }
        
        internal static string Caption_Panel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14167), resourceCulture);
            }
        }
        
        internal static string Caption_PanelAttribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14194), resourceCulture);
            }
        }
        
        internal static string Caption_PanelSpecifications {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14239), resourceCulture);
            }
        }
        
        internal static string Caption_Product {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14294), resourceCulture);
            }
        }
        
        internal static string Caption_ProductDetails {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14325), resourceCulture);
            }
        }
        
        internal static string Caption_ProductInterfaces {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14370), resourceCulture);
            }
        }
        
        internal static string Caption_ProductNames {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14421), resourceCulture);
            }
        }
        
        internal static string Caption_Products {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14462), resourceCulture);
            }
        }
        
        internal static string Caption_ProductStructure {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14495), resourceCulture);
            }
        }
        
        internal static string Caption_Project {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14544), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectAttribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14575), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectDocumentTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14624), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14687), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectPanelIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14734), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectPanels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14779), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectSettingsForm {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14822), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectSpecifications {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14877), resourceCulture);
            }
        }
        
        internal static string Caption_ProjectTemplateDetails {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14936), resourceCulture);
            }
        }
        
        internal static string Caption_Properties {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(14997), resourceCulture);
            }
        }
        
        internal static string Caption_RemovePreference {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15034), resourceCulture);
            }
        }
        
        internal static string Caption_ReportAttributeField {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15083), resourceCulture);
            }
        }
        
        internal static string Caption_ReportDefinitions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15140), resourceCulture);
            }
        }
        
        internal static string Caption_ReportExcelReports {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15191), resourceCulture);
            }
        }
        
        internal static string Caption_Scada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15244), resourceCulture);
            }
        }
        
        internal static string Caption_ScadaModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15271), resourceCulture);
            }
        }
        
        internal static string Caption_ScadaTemplates {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15312), resourceCulture);
            }
        }
        
        internal static string Caption_ScadaTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15357), resourceCulture);
            }
        }
        
        internal static string Caption_Select_Source_Interface {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15400), resourceCulture);
            }
        }
        
        internal static string Caption_SelectArticle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15463), resourceCulture);
            }
        }
        
        internal static string Caption_SelectAttributeRelationType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15506), resourceCulture);
            }
        }
        
        internal static string Caption_SelectedAttributeRelationId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15577), resourceCulture);
            }
        }
        
        internal static string Caption_SelectedAttributeRelationType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15648), resourceCulture);
            }
        }
        
        internal static string Caption_SelectInVariantAndOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15723), resourceCulture);
            }
        }
        
        internal static string Caption_SelectModuleIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15790), resourceCulture);
            }
        }
        
        internal static string Caption_SetIoType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15835), resourceCulture);
            }
        }
        
        internal static string Caption_SetPreference {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15870), resourceCulture);
            }
        }
        
        internal static string Caption_SpareIo_Overview {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15913), resourceCulture);
            }
        }
        
        internal static string Caption_Symbolics {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15962), resourceCulture);
            }
        }
        
        internal static string Caption_System_Match {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(15997), resourceCulture);
            }
        }
        
        internal static string Caption_Tag {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16038), resourceCulture);
            }
        }
        
        internal static string Caption_TagCodeFormatType_Dynamic {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16061), resourceCulture);
            }
        }
        
        internal static string Caption_TagCodeFormatType_FixedByLevel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16128), resourceCulture);
            }
        }
        
        internal static string Caption_TagStructureFormatTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16205), resourceCulture);
            }
        }
        
        internal static string Caption_TakeOver {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16268), resourceCulture);
            }
        }
        
        internal static string Caption_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16301), resourceCulture);
            }
        }
        
        internal static string Caption_Texts {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16326), resourceCulture);
            }
        }
        
        internal static string Caption_ToAllAllowed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16353), resourceCulture);
            }
        }
        
        internal static string Caption_ToPreference {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16394), resourceCulture);
            }
        }
        
        internal static string Caption_TypicalVariables {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16435), resourceCulture);
            }
        }
        
        internal static string Caption_ValueSets {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16484), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_ArticleType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16519), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_AttributeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16576), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoAdditionalValueType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16637), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoChannelType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16714), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoFullTagCodeDescriptionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16775), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoPanelType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16866), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoPositionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16923), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoProductDescriptionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(16986), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoProductFullNameType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17069), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoProductIdType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17146), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoProductNameExtraType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17211), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoProductNameType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17290), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoStationPosType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17359), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoStationType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17426), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoStructureCodeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17487), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoStructureIdType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17560), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoSymbolicType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17629), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoTagCodeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17692), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoTagIdType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17753), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoTerminalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17810), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoTextType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17873), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoTypeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17928), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoUnitPosType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(17983), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_IoUnitType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18044), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_LevelDescriptionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18099), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_LevelType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18174), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_LocationPathType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18227), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_PageDescriptionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18294), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_PageType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18367), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_TemplateDescriptionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18418), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18499), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoAdditionalValueType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18558), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoChannelType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18643), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoFullTagCodeDescriptionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18712), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoPanelType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18811), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoPositionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18876), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoProductDescriptionType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(18947), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoProductFullNameType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19038), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoProductIdType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19123), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoProductNameExtraType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19196), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoProductNameType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19283), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoStationNumberType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19360), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoStationPosType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19441), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoStructureCodeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19516), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoStructureIdType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19597), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoSymbolicType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19674), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoTagCodeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19745), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoTagIdType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19814), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoTerminalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19879), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoTextType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(19950), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoTypeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20013), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoUnitNumberType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20076), resourceCulture);
            }
        }
        
        internal static string Caption_Variable_UnitIoUnitPosType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20151), resourceCulture);
            }
        }
        
        internal static string Caption_VariantOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20220), resourceCulture);
            }
        }
        
        internal static string Caption_Variants {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20265), resourceCulture);
            }
        }
        
        internal static string CodeFormatItemContainsMultipleMarkers {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20298), resourceCulture);
            }
        }
        
        internal static string CompanyStandardIsInUseBy {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20373), resourceCulture);
            }
        }
        
        internal static string CreatNewDatabase_CreatingDatabase {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20422), resourceCulture);
            }
        }
        
        internal static string Dashboard_IoInformation_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20489), resourceCulture);
            }
        }
        
        internal static string Dashboard_IoInformation_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20560), resourceCulture);
            }
        }
        
        internal static string Dashboard_IoStatistic_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20617), resourceCulture);
            }
        }
        
        internal static string Dashboard_IoStatistic_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20684), resourceCulture);
            }
        }
        
        internal static string Dashboard_ProjectProductInformation_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20737), resourceCulture);
            }
        }
        
        internal static string Dashboard_ProjectProductInformation_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20832), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_ModuleDocument {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(20913), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_ModuleElectrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21020), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_ModuleIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21131), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_ModuleLogical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21226), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_ModuleScada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21331), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_Panel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21432), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_Product {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21521), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Attributes_Project {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21614), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_ModuleDocument {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21707), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_ModuleElectrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21824), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_ModuleIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(21945), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_ModuleLogical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22050), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_ModuleScada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22165), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_Panel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22276), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_Product {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22375), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_AttributeValues_Project {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22478), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_IO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22581), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_ModuleDocument {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22642), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_ModuleElectrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22727), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_ModuleLogical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22816), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_ModuleScada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22899), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Product {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(22978), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Product_Interface_Attributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23049), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_Product_Interfaces {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23162), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_TypicalDocument {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23255), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_TypicalElectrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23342), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_TypicalLogical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23433), resourceCulture);
            }
        }
        
        internal static string DashboardDatasource_Project_TypicalScada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23518), resourceCulture);
            }
        }
        
        internal static string DashboardDatasourceGroup_Project_Product_Interfaces {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23599), resourceCulture);
            }
        }
        
        internal static string DashboardDatasourceGroup_ProjectAttributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23702), resourceCulture);
            }
        }
        
        internal static string DashboardDatasourceGroup_ProjectAttributeValues {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23787), resourceCulture);
            }
        }
        
        internal static string DashboardDatasourceGroup_ProjectModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23882), resourceCulture);
            }
        }
        
        internal static string DashboardDatasourceGroup_ProjectProductsIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(23961), resourceCulture);
            }
        }
        
        internal static string DashboardDatasourceGroup_ProjectTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24046), resourceCulture);
            }
        }
        
        internal static string Database_VersionStatus_CannotBeUpdated {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24127), resourceCulture);
            }
        }
        
        internal static string Database_VersionStatus_Unknown {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24204), resourceCulture);
            }
        }
        
        internal static string Database_VersionStatus_UpdateAvailable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24265), resourceCulture);
            }
        }
        
        internal static string Database_VersionStatus_UpdateToVersion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24342), resourceCulture);
            }
        }
        
        internal static string Database_VersionStatus_UpToDate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24419), resourceCulture);
            }
        }
        
        internal static string Deactivate_InUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24482), resourceCulture);
            }
        }
        
        internal static string DefaultSorting_Caption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24515), resourceCulture);
            }
        }
        
        /// <summary>
        /// Every getter shares the one static manager, so the first of these reads triggers manager
        /// creation if no other string has been read yet.
        /// </summary>
        internal static string Delete_1_Item {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24560), resourceCulture);
            }
        }
        
        internal static string Delete_AllAttributeRelations {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24587), resourceCulture);
            }
        }
        
        internal static string Delete_InDerived {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24644), resourceCulture);
            }
        }
        
        internal static string Delete_InUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24677), resourceCulture);
            }
        }
        
        internal static string Delete_LastPresent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24702), resourceCulture);
            }
        }
        
        internal static string Delete_Multiple_Items {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24739), resourceCulture);
            }
        }
        
        internal static string Delete_SystemGenerated {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24782), resourceCulture);
            }
        }
        
        internal static string Directory_UnauthorizedAccess {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24827), resourceCulture);
            }
        }
        
        internal static string DuplicateFunctionInCollection {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24884), resourceCulture);
            }
        }
        
        /// <summary>
        /// Although the name looks like a culture name, this getter is an ordinary lookup. Its
        /// result still depends on resourceCulture like every other property here, and it does not
        /// change the culture in any way.
        /// </summary>
        internal static string en_US {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24943), resourceCulture);
            }
        }
        
        internal static string Error_Account_Not_Active {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(24954), resourceCulture);
            }
        }
        
        internal static string Error_AmountIsneededToCreateIoChannels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25003), resourceCulture);
            }
        }
        
        internal static string Error_AttributeNotInCollection {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25080), resourceCulture);
            }
        }
        
        internal static string Error_Begin_Or_End_Tag_Not_Found {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25141), resourceCulture);
            }
        }
        
        internal static string Error_CannotActivateMultipleProjects {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25206), resourceCulture);
            }
        }
        
        internal static string Error_CanNotAddOrChangeIoChannelsToIoUnitThatIsInUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25279), resourceCulture);
            }
        }
        
        internal static string Error_CannotAddToVariantOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25384), resourceCulture);
            }
        }
        
        internal static string Error_CannotChangeOnRoot {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25447), resourceCulture);
            }
        }
        
        internal static string Error_CannotChangeTheRelationType_SourceAttributeExits {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25496), resourceCulture);
            }
        }
        
        internal static string Error_CannotCleanDatabase {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25605), resourceCulture);
            }
        }
        
        internal static string Error_CannotDeleteCurrentUser {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25656), resourceCulture);
            }
        }
        
        internal static string Error_CannotDesignMultipleDashboards {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25715), resourceCulture);
            }
        }
        
        internal static string Error_CannotDesignMultipleDocuments {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25788), resourceCulture);
            }
        }
        
        internal static string Error_CannotDesignMultipleReports {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25859), resourceCulture);
            }
        }
        
        internal static string Error_CanNotExportEmptyDashboard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25926), resourceCulture);
            }
        }
        
        internal static string Error_CannotExportMultipleDashboards {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(25991), resourceCulture);
            }
        }
        
        internal static string Error_CannotExportMultipleReports {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26064), resourceCulture);
            }
        }
        
        internal static string Error_CannotFilterMultipleDocuments {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26131), resourceCulture);
            }
        }
        
        internal static string Error_CannotSetAttributeAsSourceAttribute_AttributeNotInRelation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26202), resourceCulture);
            }
        }
        
        internal static string Error_CannotSetSettingsMultipleProjects {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26332), resourceCulture);
            }
        }
        
        internal static string Error_CannotSetTakeOVerAttributeAsSourceAttribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26411), resourceCulture);
            }
        }
        
        internal static string Error_CannotUpdateDatabase {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26510), resourceCulture);
            }
        }
        
        internal static string Error_CannotUseInterfaceToSelectDeselectInVariantOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26563), resourceCulture);
            }
        }
        
        internal static string Error_CannotUseInVariantOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26676), resourceCulture);
            }
        }
        
        internal static string Error_CannotUseModulesToSelectDeselectInVariantOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26739), resourceCulture);
            }
        }
        
        internal static string Error_CanOnlyChangeVariantOptionValuesInRootLibraryProducts {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26848), resourceCulture);
            }
        }
        
        internal static string Error_CanOnlyRemoveTakeOverAttributesFromRelationInTheAttributeRelationTable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(26967), resourceCulture);
            }
        }
        
        internal static string Error_CanOnlyRemoveTakeOverAttributesIfOneAttributeRelationIsSelected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27121), resourceCulture);
            }
        }
        
        internal static string Error_ChangingTagCodeResultsInADuplicateTagId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27261), resourceCulture);
            }
        }
        
        internal static string Error_Concurrency_Error {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27352), resourceCulture);
            }
        }
        
        internal static string Error_ContinueWithoutSaving {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27399), resourceCulture);
            }
        }
        
        internal static string Error_CopyNotPermitted {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27454), resourceCulture);
            }
        }
        
        internal static string Error_DatabaseNameNotUniqueInServer {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27499), resourceCulture);
            }
        }
        
        internal static string Error_DBTypeInvalid {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27570), resourceCulture);
            }
        }
        
        internal static string Error_DeleteRowNotAllowed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27609), resourceCulture);
            }
        }
        
        internal static string Error_DifferentAppVersion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27660), resourceCulture);
            }
        }
        
        internal static string Error_DocumentLocationNotFoundInLocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27711), resourceCulture);
            }
        }
        
        internal static string Error_ElectricalAutocadSelectionNotSelectedInProjectSettings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27804), resourceCulture);
            }
        }
        
        internal static string Error_ExcelFile_HasNoValidFirstSheet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27925), resourceCulture);
            }
        }
        
        internal static string Error_File_Not_Found {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(27998), resourceCulture);
            }
        }
        
        internal static string Error_File_Not_Found_On_Location {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28039), resourceCulture);
            }
        }
        
        internal static string Error_File_Reading_Error {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28104), resourceCulture);
            }
        }
        
        internal static string Error_FilePath_Empty {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28153), resourceCulture);
            }
        }
        
        internal static string Error_Generating_Files {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28194), resourceCulture);
            }
        }
        
        internal static string Error_GeneratingElectrical_OpeningExcelTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28239), resourceCulture);
            }
        }
        
        internal static string Error_GeneratingFileContainsIllegalCharacters {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28334), resourceCulture);
            }
        }
        
        internal static string Error_ImportExcelSheet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28425), resourceCulture);
            }
        }
        
        internal static string Error_ImportFile_DoesntHaveAllLanguageColumns {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28470), resourceCulture);
            }
        }
        
        internal static string Error_ImportFile_DoesntHaveColumn {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28561), resourceCulture);
            }
        }
        
        internal static string Error_ImportFile_DoesntHaveKeyColumns {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28628), resourceCulture);
            }
        }
        
        internal static string Error_ImportFile_HasDoubleLangaugeColumns {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28703), resourceCulture);
            }
        }
        
        internal static string Error_ImportFile_HasNoKeyValue {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28786), resourceCulture);
            }
        }
        
        internal static string Error_ImportFile_HasNoValueColumn {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28847), resourceCulture);
            }
        }
        
        internal static string Error_ImportFileHasNoColumns {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28914), resourceCulture);
            }
        }
        
        internal static string Error_ImportNoData {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(28971), resourceCulture);
            }
        }
        
        internal static string Error_Invalid_Attribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29008), resourceCulture);
            }
        }
        
        internal static string Error_Invalid_Attribute_Type {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29055), resourceCulture);
            }
        }
        
        internal static string Error_Invalid_FileFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29112), resourceCulture);
            }
        }
        
        internal static string Error_Invalid_FileType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29161), resourceCulture);
            }
        }
        
        internal static string Error_Invalid_Xml_File {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29206), resourceCulture);
            }
        }
        
        internal static string Error_InvalidAccesRightsToSQLServer {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29251), resourceCulture);
            }
        }
        
        internal static string Error_InvalidLocation_TakeOverType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29322), resourceCulture);
            }
        }
        
        internal static string Error_InvalidTakeOverIoChannel_ChannelNumberMustBeGiven {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29391), resourceCulture);
            }
        }
        
        internal static string Error_InvalidTemplateSizeForTypical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29502), resourceCulture);
            }
        }
        
        internal static string Error_IoAddresNoSelectedIoType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29573), resourceCulture);
            }
        }
        
        internal static string Error_IoArrangement_AddressShortage {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29634), resourceCulture);
            }
        }
        
        internal static string Error_IoFormat_Is_InValid {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29705), resourceCulture);
            }
        }
        
        internal static string Error_IoTypesAreNeededToCreateIoChannels {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29756), resourceCulture);
            }
        }
        
        internal static string Error_IsReadOnly {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29837), resourceCulture);
            }
        }
        
        internal static string Error_IsRoot {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29870), resourceCulture);
            }
        }
        
        internal static string Error_LocationContainsTemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29895), resourceCulture);
            }
        }
        
        internal static string Error_LocationFormatLevelDocumentNotSet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(29964), resourceCulture);
            }
        }
        
        internal static string Error_MinimumOneIoTypeIsNeededPerIoChannel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30043), resourceCulture);
            }
        }
        
        internal static string Error_MultipleIoConfigurations {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30128), resourceCulture);
            }
        }
        
        internal static string Error_No_Active_CompanyStandard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30189), resourceCulture);
            }
        }
        
        internal static string Error_No_Languages {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30252), resourceCulture);
            }
        }
        
        internal static string Error_No_Selected_Language {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30289), resourceCulture);
            }
        }
        
        internal static string Error_NoDocumentType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30342), resourceCulture);
            }
        }
        
        internal static string Error_NoModuleIos {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30383), resourceCulture);
            }
        }
        
        internal static string Error_NoSelectedDivideIoSetting {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30418), resourceCulture);
            }
        }
        
        internal static string Error_NoSelectedPlugin {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30481), resourceCulture);
            }
        }
        
        internal static string Error_NoSelectedProject {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30526), resourceCulture);
            }
        }
        
        internal static string Error_NoValidIOFormatAvailable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30573), resourceCulture);
            }
        }
        
        internal static string Error_Project_Exists {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30634), resourceCulture);
            }
        }
        
        internal static string Error_ReadingConfigurationFile {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30675), resourceCulture);
            }
        }
        
        internal static string Error_Take_Over_Panel_Tip_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30736), resourceCulture);
            }
        }
        
        internal static string Error_Template_Tags_Not_Found {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30797), resourceCulture);
            }
        }
        
        internal static string Error_TemplateMissingInLocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30856), resourceCulture);
            }
        }
        
        internal static string Error_TemplateTypeHasNoTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30931), resourceCulture);
            }
        }
        
        internal static string Error_TemplateTypeNotSet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(30994), resourceCulture);
            }
        }
        
        internal static string Error_ThereIsNoChart {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31043), resourceCulture);
            }
        }
        
        internal static string Error_TheRowCanNotBeMovedBecauseTheStructureCodeResultsInADuplicateStructureId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31084), resourceCulture);
            }
        }
        
        internal static string Error_TheStructureCodeContainsTheSturctureIdSeperatorCharacter {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31242), resourceCulture);
            }
        }
        
        internal static string Error_TheStructureCodeIsNotUniqueWithinTheParentLibraryProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31367), resourceCulture);
            }
        }
        
        internal static string Error_TheStructureCodeIsNotUniqueWithinTheParentProjectProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31492), resourceCulture);
            }
        }
        
        internal static string Error_TheStructureCodeIsNotUniqueWithinTheProjectTopRows {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31617), resourceCulture);
            }
        }
        
        internal static string Error_UnableToConnectToServer {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31730), resourceCulture);
            }
        }
        
        internal static string Error_UnableToOpenDBError {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31789), resourceCulture);
            }
        }
        
        internal static string Error_Unknown {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31840), resourceCulture);
            }
        }
        
        internal static string Error_UnLink_ModuleIo_Locked {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31867), resourceCulture);
            }
        }
        
        internal static string Error_WritingConfigurationFile {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31924), resourceCulture);
            }
        }
        
        internal static string ErrorAdditionGeneratingTagIdResultedInDuplicate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(31985), resourceCulture);
            }
        }
        
        internal static string ErrorAdditionTagId_TagCodeResultedInDuplicate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32080), resourceCulture);
            }
        }
        
        internal static string ErrorCannotSetIoTypeAndSignalTypeIoIsAssigned {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32171), resourceCulture);
            }
        }
        
        internal static string ErrorGeneratingTagIdResultedInDuplicates {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32262), resourceCulture);
            }
        }
        
        internal static string ErrorIoSignalTypeNotInAllowedIoSignalTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32343), resourceCulture);
            }
        }
        
        internal static string ErrorIoTypeInConbinationWithIoSymbolicMustBeUnique {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32428), resourceCulture);
            }
        }
        
        internal static string ErrorIoTypeNotInAllowedIoTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32529), resourceCulture);
            }
        }
        
        internal static string ErrorNoIoChannelsSelected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32590), resourceCulture);
            }
        }
        
        internal static string ErrorSelectedChannelsOnlyHaveOneConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32641), resourceCulture);
            }
        }
        
        internal static string Excel_OpenFileDialogCaption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32732), resourceCulture);
            }
        }
        
        internal static string Excel_OpenFileError {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32787), resourceCulture);
            }
        }
        
        internal static string Excel_OpenGeneratedFileQuestion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32826), resourceCulture);
            }
        }
        
        internal static string Excel_SaveDialogCaption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32889), resourceCulture);
            }
        }
        
        internal static string ExcelVersionNotSupported {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32936), resourceCulture);
            }
        }
        
        internal static string ExcelVersionUnknown {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(32985), resourceCulture);
            }
        }
        
        internal static string Exception_AttributeRelationsCanOnlyBeCreatedOnRootDefinitions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33024), resourceCulture);
            }
        }
        
        internal static string Exception_OnlyRootDefinitionsCanBeCopied {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33147), resourceCulture);
            }
        }
        
        internal static string Export_AdditionalValues {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33228), resourceCulture);
            }
        }
        
        internal static string Export_IoPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33275), resourceCulture);
            }
        }
        
        internal static string Export_TagCodeFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33310), resourceCulture);
            }
        }
        
        internal static string Extension_Cannot_Be_Used {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33351), resourceCulture);
            }
        }
        
        internal static string Extension_Should_Begin_With_Dot {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33400), resourceCulture);
            }
        }
        
        internal static string File_OpenFileDialogCaption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33463), resourceCulture);
            }
        }
        
        internal static string File_OpenFileError {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33516), resourceCulture);
            }
        }
        
        internal static string File_OpenFileQuestion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33553), resourceCulture);
            }
        }
        
        internal static string Fixed_AttributeGroup_Genral {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33596), resourceCulture);
            }
        }
        
        internal static string Fixed_AttributeGroup_PanelSettings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33651), resourceCulture);
            }
        }
        
        internal static string Fixed_AttributeGroup_ProjectSettings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33720), resourceCulture);
            }
        }
        
        internal static string Gridheader_Active {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33793), resourceCulture);
            }
        }
        
        internal static string Gridheader_ActiveConnections {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33828), resourceCulture);
            }
        }
        
        internal static string Gridheader_Address {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33885), resourceCulture);
            }
        }
        
        internal static string Gridheader_AllowedIoSignalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33922), resourceCulture);
            }
        }
        
        internal static string Gridheader_Attribute {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(33983), resourceCulture);
            }
        }
        
        internal static string Gridheader_AttributeFilter {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34024), resourceCulture);
            }
        }
        
        internal static string Gridheader_AttributeGroup {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34077), resourceCulture);
            }
        }
        
        internal static string Gridheader_AttributeLinkDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34128), resourceCulture);
            }
        }
        
        internal static string Gridheader_AttributePath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34199), resourceCulture);
            }
        }
        
        internal static string Gridheader_AttributeType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34248), resourceCulture);
            }
        }
        
        internal static string Gridheader_AttributeValue {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34297), resourceCulture);
            }
        }
        
        internal static string Gridheader_CADFieldName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34348), resourceCulture);
            }
        }
        
        internal static string Gridheader_Channel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34395), resourceCulture);
            }
        }
        
        internal static string Gridheader_CompanyStandard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34432), resourceCulture);
            }
        }
        
        internal static string Gridheader_ConfigurationOption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34485), resourceCulture);
            }
        }
        
        internal static string Gridheader_ConfirmDate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34546), resourceCulture);
            }
        }
        
        internal static string Gridheader_Confirmed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34591), resourceCulture);
            }
        }
        
        internal static string Gridheader_Dashboard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34632), resourceCulture);
            }
        }
        
        internal static string Gridheader_DataBaseSize {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34673), resourceCulture);
            }
        }
        
        internal static string Gridheader_DataBaseVersionStatus {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34720), resourceCulture);
            }
        }
        
        internal static string Gridheader_DateModified {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34785), resourceCulture);
            }
        }
        
        internal static string Gridheader_DaysLeft {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34832), resourceCulture);
            }
        }
        
        internal static string Gridheader_Default {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34871), resourceCulture);
            }
        }
        
        internal static string Gridheader_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34908), resourceCulture);
            }
        }
        
        internal static string Gridheader_DisplayName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34953), resourceCulture);
            }
        }
        
        internal static string Gridheader_Document {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(34998), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35037), resourceCulture);
            }
        }
        
        /// <summary>
        /// These level-numbered headers each use a separate key, so a header for a level without a
        /// property here has no text available from this class.
        /// </summary>
        internal static string Gridheader_DocumentLocationLevel1 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35092), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel10 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35159), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel2 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35228), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel3 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35295), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel4 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35362), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel5 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35429), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel6 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35496), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel7 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35563), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel8 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35630), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentLocationLevel9 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35697), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35764), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35815), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35862), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35917), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentTypicalFilter {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(35964), resourceCulture);
            }
        }
        
        internal static string Gridheader_DocumentTypicalName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36029), resourceCulture);
            }
        }
        
        internal static string Gridheader_Electrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36090), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalLocationLevel1 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36133), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalLocationLevel2 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36204), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalLocationLevel3 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36275), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalLocationLevel4 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36346), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalLocationLevel5 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36417), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalLocationLevel6 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36488), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36559), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalTypicalName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36614), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalTypicalPlacementDirection {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36679), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalTypicalXPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36772), resourceCulture);
            }
        }
        
        internal static string Gridheader_ElectricalTypicalYPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36847), resourceCulture);
            }
        }
        
        internal static string Gridheader_Enable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36922), resourceCulture);
            }
        }
        
        internal static string Gridheader_ExampleTag {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(36957), resourceCulture);
            }
        }
        
        internal static string Gridheader_Expression {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37000), resourceCulture);
            }
        }
        
        internal static string Gridheader_FieldName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37043), resourceCulture);
            }
        }
        
        internal static string Gridheader_FileImportDateTime {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37084), resourceCulture);
            }
        }
        
        internal static string Gridheader_FileName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37143), resourceCulture);
            }
        }
        
        internal static string Gridheader_FullTagCodeDescriptionAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37182), resourceCulture);
            }
        }
        
        internal static string Gridheader_Function {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37261), resourceCulture);
            }
        }
        
        internal static string Gridheader_FunctionMatch {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37300), resourceCulture);
            }
        }
        
        internal static string Gridheader_Group {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37349), resourceCulture);
            }
        }
        
        internal static string Gridheader_HardwareConfigName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37382), resourceCulture);
            }
        }
        
        internal static string Gridheader_Height {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37441), resourceCulture);
            }
        }
        
        internal static string Gridheader_HwConfigAmount {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37476), resourceCulture);
            }
        }
        
        internal static string Gridheader_HwConfigAvailabe {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37527), resourceCulture);
            }
        }
        
        internal static string Gridheader_HwConfigPercent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37582), resourceCulture);
            }
        }
        
        internal static string Gridheader_HwConfigSpare {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37635), resourceCulture);
            }
        }
        
        internal static string Gridheader_Id {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37684), resourceCulture);
            }
        }
        
        internal static string Gridheader_IdOrName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37711), resourceCulture);
            }
        }
        
        internal static string Gridheader_ImportMappingFieldName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37750), resourceCulture);
            }
        }
        
        internal static string Gridheader_Inherit {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37817), resourceCulture);
            }
        }
        
        internal static string Gridheader_InUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37854), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoAdditionalValue {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37887), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoAddress {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37944), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoChannel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(37985), resourceCulture);
            }
        }
        
        internal static string GridHeader_IoChannelConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38026), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoCpuUnitName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38093), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38142), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigElementName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38215), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigElementRangeMax {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38288), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigElementRangeMin {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38369), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigElementSize {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38450), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigElementType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38523), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigElementValue {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38596), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38671), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatConfigView {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38730), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38789), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoFormatName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38850), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoLock {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38897), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38932), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoModuleCoding {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(38971), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoModuleFunction {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39022), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoModuleName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39077), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoPanelName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39124), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39169), resourceCulture);
            }
        }
        
        internal static string Gridheader_IOPreferenceChannel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39212), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoPriority {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39273), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoSignalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39316), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoSpareModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39363), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoStationCoding {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39412), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoStationName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39465), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoStationNumberOfSlots {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39514), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoStationPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39581), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoSymbolicPriority {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39638), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTerminal {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39697), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTextItems {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39740), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39785), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTypeCode {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39820), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTypeConfig {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39863), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTypeDataType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39910), resourceCulture);
            }
        }
        
        internal static string Gridheader_IOTypeDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(39961), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40018), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTypeStartAddress {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40055), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoTypeViewConfig {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40114), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoUnitCoding {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40169), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoUnitDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40216), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoUnitName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40273), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoUnitPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40316), resourceCulture);
            }
        }
        
        internal static string Gridheader_IoUtilityUnitName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40367), resourceCulture);
            }
        }
        
        internal static string Gridheader_IsComplete {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40424), resourceCulture);
            }
        }
        
        internal static string Gridheader_IsConformFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40467), resourceCulture);
            }
        }
        
        internal static string Gridheader_IsRemoteIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40520), resourceCulture);
            }
        }
        
        internal static string Gridheader_IsSpareIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40563), resourceCulture);
            }
        }
        
        internal static string Gridheader_IsTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40604), resourceCulture);
            }
        }
        
        internal static string Gridheader_IsValid {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40647), resourceCulture);
            }
        }
        
        internal static string Gridheader_LanguageCultureKey {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40684), resourceCulture);
            }
        }
        
        internal static string Gridheader_LanguageIsComplete {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40743), resourceCulture);
            }
        }
        
        internal static string Gridheader_LanguageName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40802), resourceCulture);
            }
        }
        
        internal static string Gridheader_Length {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40849), resourceCulture);
            }
        }
        
        internal static string Gridheader_Level {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40884), resourceCulture);
            }
        }
        
        internal static string Gridheader_LocationFormatName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40917), resourceCulture);
            }
        }
        
        internal static string Gridheader_LocationLevel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(40976), resourceCulture);
            }
        }
        
        internal static string Gridheader_LocationLevelDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41025), resourceCulture);
            }
        }
        
        internal static string Gridheader_LocationLevelName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41096), resourceCulture);
            }
        }
        
        internal static string Gridheader_Lock {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41153), resourceCulture);
            }
        }
        
        internal static string Gridheader_Logical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41184), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel1 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41221), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel10 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41286), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel2 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41353), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel3 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41418), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel4 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41483), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel5 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41548), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel6 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41613), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel7 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41678), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel8 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41743), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalLocationLevel9 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41808), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41873), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalModuleFunction {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41922), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(41987), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalTemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42040), resourceCulture);
            }
        }
        
        internal static string Gridheader_LogicalTypical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42101), resourceCulture);
            }
        }
        
        internal static string Gridheader_ManufacturerGroupName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42152), resourceCulture);
            }
        }
        
        internal static string Gridheader_ManufacturerName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42217), resourceCulture);
            }
        }
        
        internal static string Gridheader_Module {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42272), resourceCulture);
            }
        }
        
        internal static string Gridheader_ModuleFunction {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42307), resourceCulture);
            }
        }
        
        internal static string Gridheader_ModuleType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42358), resourceCulture);
            }
        }
        
        internal static string Gridheader_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42401), resourceCulture);
            }
        }
        
        internal static string Gridheader_NameExtra {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42432), resourceCulture);
            }
        }
        
        internal static string Gridheader_NewPage {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42473), resourceCulture);
            }
        }
        
        internal static string Gridheader_NewPageNumber {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42510), resourceCulture);
            }
        }
        
        internal static string Gridheader_NewTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42559), resourceCulture);
            }
        }
        
        internal static string Gridheader_OffsetX {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42604), resourceCulture);
            }
        }
        
        internal static string Gridheader_OffsetY {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42641), resourceCulture);
            }
        }
        
        internal static string Gridheader_Options {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42678), resourceCulture);
            }
        }
        
        internal static string Gridheader_PageModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42715), resourceCulture);
            }
        }
        
        internal static string Gridheader_PageNumber {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42758), resourceCulture);
            }
        }
        
        internal static string Gridheader_PanelDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42801), resourceCulture);
            }
        }
        
        internal static string Gridheader_PanelName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42856), resourceCulture);
            }
        }
        
        internal static string Gridheader_PermissionExpirationDate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42897), resourceCulture);
            }
        }
        
        internal static string Gridheader_PermissionModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(42968), resourceCulture);
            }
        }
        
        internal static string Gridheader_Product {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43023), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43060), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductFullNameAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43119), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43184), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductIdPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43225), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43274), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductNameExtra {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43319), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductNameExtraAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43374), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProductStructureId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43441), resourceCulture);
            }
        }
        
        internal static string Gridheader_Project {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43500), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProjectEndUser {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43537), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProjectID {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43588), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProjectName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43629), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProjectPrincipal {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43674), resourceCulture);
            }
        }
        
        internal static string Gridheader_ProjectPrincipalID {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43729), resourceCulture);
            }
        }
        
        internal static string Gridheader_ReadOnly {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43788), resourceCulture);
            }
        }
        
        internal static string Gridheader_RefId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43827), resourceCulture);
            }
        }
        
        internal static string Gridheader_RootProductId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43860), resourceCulture);
            }
        }
        
        internal static string Gridheader_Scada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43909), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel1 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(43942), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel10 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44003), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel2 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44066), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel3 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44127), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel4 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44188), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel5 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44249), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel6 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44310), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel7 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44371), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel8 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44432), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaLocationLevel9 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44493), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44554), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaModuleFunction {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44599), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44660), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaTemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44709), resourceCulture);
            }
        }
        
        internal static string Gridheader_ScadaTypical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44766), resourceCulture);
            }
        }
        
        internal static string Gridheader_Selected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44813), resourceCulture);
            }
        }
        
        internal static string Gridheader_SelectionListName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44852), resourceCulture);
            }
        }
        
        internal static string Gridheader_SelectionListType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44909), resourceCulture);
            }
        }
        
        internal static string Gridheader_SelectionListUnit {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(44966), resourceCulture);
            }
        }
        
        internal static string Gridheader_Separators {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45023), resourceCulture);
            }
        }
        
        internal static string Gridheader_SequenceNumber {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45066), resourceCulture);
            }
        }
        
        internal static string Gridheader_SignalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45117), resourceCulture);
            }
        }
        
        internal static string Gridheader_SignalTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45160), resourceCulture);
            }
        }
        
        internal static string Gridheader_Source {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45205), resourceCulture);
            }
        }
        
        internal static string Gridheader_StructureCode {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45240), resourceCulture);
            }
        }
        
        internal static string Gridheader_StructureId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45289), resourceCulture);
            }
        }
        
        internal static string Gridheader_SubGroup {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45334), resourceCulture);
            }
        }
        
        internal static string Gridheader_TagCode {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45373), resourceCulture);
            }
        }
        
        internal static string Gridheader_TagCodeDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45410), resourceCulture);
            }
        }
        
        internal static string Gridheader_TagCodeDescriptionAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45469), resourceCulture);
            }
        }
        
        internal static string Gridheader_TagCodeDescriptionExtra {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45540), resourceCulture);
            }
        }
        
        internal static string Gridheader_TagCodeDescriptionExtraAsPath {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45609), resourceCulture);
            }
        }
        
        internal static string Gridheader_TagId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45690), resourceCulture);
            }
        }
        
        internal static string Gridheader_TagStructure {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45723), resourceCulture);
            }
        }
        
        internal static string Gridheader_TemplateDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45770), resourceCulture);
            }
        }
        
        internal static string Gridheader_TemplateName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45831), resourceCulture);
            }
        }
        
        internal static string Gridheader_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45878), resourceCulture);
            }
        }
        
        internal static string Gridheader_TemplateTypeStartTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45925), resourceCulture);
            }
        }
        
        internal static string Gridheader_TemplateTypeTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(45998), resourceCulture);
            }
        }
        
        internal static string Gridheader_TemplateTypicalName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46061), resourceCulture);
            }
        }
        
        internal static string Gridheader_TMVersion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46122), resourceCulture);
            }
        }
        
        internal static string Gridheader_Type {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46163), resourceCulture);
            }
        }
        
        internal static string Gridheader_Types {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46194), resourceCulture);
            }
        }
        
        internal static string Gridheader_Typical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46227), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46264), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalImportDate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46323), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalManufacturer {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46380), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalUser {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46441), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalVariable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46486), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalVariableAttributeStatus {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46539), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalVariableType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46622), resourceCulture);
            }
        }
        
        internal static string Gridheader_TypicalVariableValue {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46683), resourceCulture);
            }
        }
        
        internal static string Gridheader_UserName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46746), resourceCulture);
            }
        }
        
        internal static string Gridheader_UserPassword {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46785), resourceCulture);
            }
        }
        
        internal static string Gridheader_UserProfile {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46832), resourceCulture);
            }
        }
        
        internal static string Gridheader_UserUserName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46877), resourceCulture);
            }
        }
        
        internal static string Gridheader_Value {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46924), resourceCulture);
            }
        }
        
        internal static string Gridheader_ValueSet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46957), resourceCulture);
            }
        }
        
        internal static string Gridheader_ValueSetConfigSelector {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(46996), resourceCulture);
            }
        }
        
        internal static string Gridheader_ValueSetDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47063), resourceCulture);
            }
        }
        
        internal static string Gridheader_ValueSetKeyNames {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47124), resourceCulture);
            }
        }
        
        internal static string Gridheader_ValueSetName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47179), resourceCulture);
            }
        }
        
        internal static string Gridheader_Variant {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47226), resourceCulture);
            }
        }
        
        internal static string Gridheader_Width {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47263), resourceCulture);
            }
        }
        
        internal static string GridheaderIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47296), resourceCulture);
            }
        }
        
        internal static string GridheaderIoFunction {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47321), resourceCulture);
            }
        }
        
        internal static string GridheaderIoLinkFunction {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47362), resourceCulture);
            }
        }
        
        internal static string GridheaderIoLinkModule {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47411), resourceCulture);
            }
        }
        
        internal static string GridheaderIoLinkSymbolic {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47456), resourceCulture);
            }
        }
        
        internal static string GridheaderIoSymbolic {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47505), resourceCulture);
            }
        }
        
        internal static string GridheaderIoText {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47546), resourceCulture);
            }
        }
        
        internal static string GridheaderSymbolic {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47579), resourceCulture);
            }
        }
        
        internal static string GridHeaderTagCodeLevel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47616), resourceCulture);
            }
        }
        
        internal static string GridheaderTagStructureFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47661), resourceCulture);
            }
        }
        
        internal static string GridheaderText {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47718), resourceCulture);
            }
        }
        
        internal static string GridheaderUsed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47747), resourceCulture);
            }
        }
        
        internal static string GridheaderValueSetDescription {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47776), resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads here need no prior setup: the manager builds itself on first use and the culture
        /// defaults to null.
        /// </summary>
        internal static string License_FeatureNotFound {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47835), resourceCulture);
            }
        }
        
        internal static string License_Insert_Valid_Key {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47882), resourceCulture);
            }
        }
        
        internal static string License_NamedKey_LoginWithSqlAuthentication {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(47931), resourceCulture);
            }
        }
        
        internal static string License_NamedKey_WrongUser {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48018), resourceCulture);
            }
        }
        
        internal static string License_Not_Initialized {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48071), resourceCulture);
            }
        }
        
        internal static string License_UnknownError {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48118), resourceCulture);
            }
        }
        
        internal static string License_Wrong_Key_Detected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48159), resourceCulture);
            }
        }
        
        internal static string Info_ArticleValueUsedCount {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48212), resourceCulture);
            }
        }
        
        internal static string Info_AttributeLookUpItemValueUsedCount {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48265), resourceCulture);
            }
        }
        
        internal static string Info_ChangingTheAttributeRelationType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48342), resourceCulture);
            }
        }
        
        internal static string Info_CopyToClipboardToSeeAll {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48417), resourceCulture);
            }
        }
        
        internal static string Info_DifferentTypeOfAttributesInNewRelation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48474), resourceCulture);
            }
        }
        
        internal static string Info_Finished_Generated_Files {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48561), resourceCulture);
            }
        }
        
        internal static string Info_Finished_Generated_Files_With_Warnings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48620), resourceCulture);
            }
        }
        
        internal static string Info_Imported_DocumentTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48707), resourceCulture);
            }
        }
        
        internal static string Info_Imported_ElectricalTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48768), resourceCulture);
            }
        }
        
        internal static string Info_Imported_Textfiles {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48833), resourceCulture);
            }
        }
        
        internal static string Info_MultipleAttributeRelationsSelected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48880), resourceCulture);
            }
        }
        
        internal static string Info_ProductNameValueUsedCount {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(48959), resourceCulture);
            }
        }
        
        internal static string Info_TakeOverIsAboutToBeRemovedFromTheRelation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49020), resourceCulture);
            }
        }
        
        internal static string Input_AttributeNameIsReservedForSystemVariable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49113), resourceCulture);
            }
        }
        
        internal static string Input_AttributeVariableIsReservedForSystemVariable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49206), resourceCulture);
            }
        }
        
        internal static string Input_BetweenMinMax {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49307), resourceCulture);
            }
        }
        
        internal static string Input_CannotBeNegative {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49346), resourceCulture);
            }
        }
        
        internal static string Input_CapacityIsNegative {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49391), resourceCulture);
            }
        }
        
        internal static string Input_CapacitySmallerThanCount {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49440), resourceCulture);
            }
        }
        
        internal static string Input_EndDate_ShouldBeLaterThan_1753 {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49501), resourceCulture);
            }
        }
        
        internal static string Input_EndDate_ShouldBeLaterThan_StartDate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49574), resourceCulture);
            }
        }
        
        internal static string Input_HigherThanAllowedSizeAndNumericType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49657), resourceCulture);
            }
        }
        
        internal static string Input_InUseError {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49740), resourceCulture);
            }
        }
        
        internal static string Input_InvalidUserNamePassword {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49773), resourceCulture);
            }
        }
        
        internal static string Input_IOInUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49832), resourceCulture);
            }
        }
        
        internal static string Input_IoSignalTypeIsNotInAllowedSignalTypes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49859), resourceCulture);
            }
        }
        
        internal static string Input_MoreThanHundred {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49946), resourceCulture);
            }
        }
        
        internal static string Input_NonNegative {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(49989), resourceCulture);
            }
        }
        
        internal static string Input_NonNegativeTimeSpan {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50024), resourceCulture);
            }
        }
        
        internal static string Input_NotUnique {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50075), resourceCulture);
            }
        }
        
        internal static string Input_OfMinimal2AttributesIsNeededForARelation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50106), resourceCulture);
            }
        }
        
        internal static string Input_ProductStructureCodeCannotStartWithHardwareProductPrefix {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50199), resourceCulture);
            }
        }
        
        internal static string Input_RequiredField {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50324), resourceCulture);
            }
        }
        
        internal static string Input_RequiredFieldSQLDatabases {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50363), resourceCulture);
            }
        }
        
        internal static string Input_RequiredFieldSQLPassword {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50426), resourceCulture);
            }
        }
        
        internal static string Input_RequiredFieldSQLServer {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50487), resourceCulture);
            }
        }
        
        internal static string Input_RequiredFieldSQLUser {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50544), resourceCulture);
            }
        }
        
        internal static string Input_ResourceFactorCanNotBeNegative {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50597), resourceCulture);
            }
        }
        
        internal static string Input_ResourceFactorCanNotBeZero {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50670), resourceCulture);
            }
        }
        
        internal static string Input_StringTooLong {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50735), resourceCulture);
            }
        }
        
        internal static string Input_StringTooShort {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50774), resourceCulture);
            }
        }
        
        internal static string Input_Tag_CannotStartWithOtherTag {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50815), resourceCulture);
            }
        }
        
        internal static string Input_Tag_Not_Unique {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50882), resourceCulture);
            }
        }
        
        internal static string Input_TagStructureFormatMaxLevelsInAFormatReached {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(50923), resourceCulture);
            }
        }
        
        internal static string Input_TagStructureFormatTagStructureAndSeparatorsCannotBeBothEmpty {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51022), resourceCulture);
            }
        }
        
        internal static string Input_TooLarge_LessThen {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51156), resourceCulture);
            }
        }
        
        internal static string Input_TooSmall_MoreThen {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51203), resourceCulture);
            }
        }
        
        internal static string Input_ValueHasInvalidBrackets {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51250), resourceCulture);
            }
        }
        
        internal static string Input_ValueHasInvalidCharacters {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51309), resourceCulture);
            }
        }
        
        internal static string Input_ValueIsFixed {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51372), resourceCulture);
            }
        }
        
        internal static string Input_ValueIsInvalid {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51409), resourceCulture);
            }
        }
        
        internal static string Input_ZeroOrLess {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51450), resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter in this class, the result reflects the Culture value current at the
        /// moment of the read, not the value when the manager was created.
        /// </summary>
        internal static string License_Expiration_In_Days {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51483), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Add_To_Derived_Only {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51536), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Add_To_Root_Only {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51599), resourceCulture);
            }
        }
        
        internal static string Link_Accept_AttributeRelationNotPossibleWithMultipleSourceAttributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51656), resourceCulture);
            }
        }
        
        internal static string Link_Accept_AttributeRelationNotPossibleWithMultipleTakeOverAttributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51794), resourceCulture);
            }
        }
        
        internal static string Link_Accept_CannotAddMoreChildsToLibraryProduct_MoreThenAllowedLevelsCreatedInDerived {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(51936), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Circular_Reference {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52108), resourceCulture);
            }
        }
        
        internal static string Link_Accept_CompanyStandards_Differ {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52169), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Hierarchi_Mismatch {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52240), resourceCulture);
            }
        }
        
        internal static string Link_Accept_In_Same_Tree {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52301), resourceCulture);
            }
        }
        
        internal static string Link_Accept_IoTypes_Differ {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52350), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Items_Owner_Or_Source_Is_NULL {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52403), resourceCulture);
            }
        }
        
        internal static string Link_Accept_LibraryProductOnLibraryProduct_MoreThenAllowedLevelsCreatedInDerived {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52486), resourceCulture);
            }
        }
        
        internal static string Link_Accept_MaxLevelsReached {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52648), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ModuleIo_Locked {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52705), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ModulePanelViaIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52760), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Must_Be_Selected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52817), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Must_Have_Module {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52874), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Must_Have_Same_Format {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52931), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Must_Have_Same_Panel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(52998), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Must_Have_Same_Project {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53063), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Must_Have_Same_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53132), resourceCulture);
            }
        }
        
        internal static string Link_Accept_No_Changes_While_InUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53211), resourceCulture);
            }
        }
        
        internal static string Link_Accept_OneIoModuleAllowedWithIoSpare {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53280), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Owner_Is_Full {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53363), resourceCulture);
            }
        }
        
        internal static string Link_Accept_OwnerIsSameAsSource {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53414), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ProductHasSpareIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53477), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ProductHasSpareIoAndCanNotContainOrBeSubProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53536), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ProductIsUsedOnIoModuleLibrary {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53655), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ProductOnProjectProduct_MoreThenAllowedLevelsCreated {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53740), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ProductProductInUseCannotAddSpareIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53870), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ProductWithSubProductsCanNotBeLinkedToIoModuleLibrary {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(53965), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Roots_Only {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54097), resourceCulture);
            }
        }
        
        internal static string Link_Accept_ReadOnly {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54142), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Source_Not_Unique_In_DraggedCollection {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54183), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Source_Unique_In_Owner {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54284), resourceCulture);
            }
        }
        
        internal static string Link_Accept_TagAndIO_SamePanel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54353), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Template_Locked {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54414), resourceCulture);
            }
        }
        
        internal static string Link_Accept_Wrong_Type {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54469), resourceCulture);
            }
        }
        
        internal static string Link_AcceptAttributeNotInGivenProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54514), resourceCulture);
            }
        }
        
        internal static string LinkAccept_CanNotAddValueSetAttribute_MustHaveValueSetConfig {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54589), resourceCulture);
            }
        }
        
        internal static string LinkAccept_CanNotLinkItem {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54710), resourceCulture);
            }
        }
        
        internal static string LinkAccept_DocumentType_DocumentTextExists {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54761), resourceCulture);
            }
        }
        
        internal static string LInkAccept_IoUnitCpuContainsIoType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54846), resourceCulture);
            }
        }
        
        internal static string LinkAccept_SourcesAlreadyLinkedToOwner {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54915), resourceCulture);
            }
        }
        
        internal static string LinkAccept_TypicalSoftwareNotTemplate {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(54992), resourceCulture);
            }
        }
        
        internal static string LinkAcceptAtleastOneIoTypeMustBeSelectedInIoChannel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55067), resourceCulture);
            }
        }
        
        internal static string LinkAcceptCanOnlySetDifferentInterfaceAsSource {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55170), resourceCulture);
            }
        }
        
        internal static string LinkAcceptIoModuleCannotHaveAllowedIoSignalTypesWhenIsSpare {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55263), resourceCulture);
            }
        }
        
        internal static string LinkAcceptNoSourceInterfaceSelected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55382), resourceCulture);
            }
        }
        
        internal static string Login_Browse_For_More_Databases {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55453), resourceCulture);
            }
        }
        
        internal static string Login_Browse_For_More_Servers {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55516), resourceCulture);
            }
        }
        
        internal static string Login_Hide_Options {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55575), resourceCulture);
            }
        }
        
        internal static string Login_Show_Options {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55612), resourceCulture);
            }
        }
        
        internal static string Login_Sql_Autenication_Mode {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55649), resourceCulture);
            }
        }
        
        internal static string Login_Windows_Authenication_Mode {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55704), resourceCulture);
            }
        }
        
        internal static string MAA_IoFormatNotSet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55769), resourceCulture);
            }
        }
        
        internal static string MAA_MemoryAddressOverFlow {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55806), resourceCulture);
            }
        }
        
        internal static string Menu_Company {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55857), resourceCulture);
            }
        }
        
        internal static string Menu_Help {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55882), resourceCulture);
            }
        }
        
        internal static string Menu_Help_About {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55901), resourceCulture);
            }
        }
        
        internal static string Menu_Library {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55932), resourceCulture);
            }
        }
        
        internal static string Menu_Library_AdjustArticle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(55957), resourceCulture);
            }
        }
        
        internal static string Menu_Library_AdjustElectrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56010), resourceCulture);
            }
        }
        
        internal static string Menu_Library_AdjustLogical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56069), resourceCulture);
            }
        }
        
        internal static string Menu_Library_AdjustScada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56122), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Article {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56171), resourceCulture);
            }
        }
        
        internal static string Menu_Library_ArticleArticle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56212), resourceCulture);
            }
        }
        
        internal static string Menu_Library_ArticleDefinition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56267), resourceCulture);
            }
        }
        
        internal static string Menu_Library_ArticleType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56328), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Attributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56377), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Attributes_Attributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56424), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Attributes_AttributesFilter {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56493), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Attributes_AttributesGroup {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56574), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Documentation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56653), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Documentation_LocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56706), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Documentation_Module {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56789), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Documentation_Template {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56856), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Documentation_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(56927), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Documentation_Type {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57006), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Documentation_Typical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57069), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Electrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57138), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Electrical_LocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57185), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Electrical_Module {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57262), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Electrical_Template {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57323), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Electrical_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57388), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Electrical_Typical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57461), resourceCulture);
            }
        }
        
        internal static string Menu_Library_ElectricalModuleElement {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57524), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Interfaces {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57597), resourceCulture);
            }
        }
        
        internal static string Menu_Library_IO_Module {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57644), resourceCulture);
            }
        }
        
        internal static string Menu_Library_IO_Station {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57689), resourceCulture);
            }
        }
        
        internal static string Menu_Library_IO_SymbolicAndText {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57736), resourceCulture);
            }
        }
        
        internal static string Menu_Library_IO_Type {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57799), resourceCulture);
            }
        }
        
        internal static string Menu_Library_IO_Unit {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57840), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Language {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57881), resourceCulture);
            }
        }
        
        internal static string Menu_Library_LibraryData {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57924), resourceCulture);
            }
        }
        
        internal static string Menu_Library_LibraryDataAttributes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(57973), resourceCulture);
            }
        }
        
        internal static string Menu_Library_LinkDefinition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58042), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Logical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58097), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Logical_LocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58138), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Logical_Module {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58209), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Logical_Template {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58264), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Logical_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58323), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Logical_Typical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58390), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Manufacturer {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58447), resourceCulture);
            }
        }
        
        internal static string Menu_Library_ManufacturerGroup {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58498), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Panel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58559), resourceCulture);
            }
        }
        
        internal static string Menu_Library_ProductNames {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58596), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Products {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58647), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Project {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58690), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Report {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58731), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Scada {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58770), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Scada_LocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58807), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Scada_Module {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58874), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Scada_Template {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58925), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Scada_TemplateType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(58980), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Scada_Typical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59043), resourceCulture);
            }
        }
        
        internal static string Menu_Library_SelectionList {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59096), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Tag {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59149), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Tag_Code_Formats {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59182), resourceCulture);
            }
        }
        
        internal static string Menu_Library_Tag_Structure_Format {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59241), resourceCulture);
            }
        }
        
        internal static string Menu_Library_ValueSet {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59308), resourceCulture);
            }
        }
        
        internal static string Menu_LibraryConfigurationOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59351), resourceCulture);
            }
        }
        
        internal static string Menu_LibraryDashboard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59416), resourceCulture);
            }
        }
        
        internal static string Menu_LibraryIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59459), resourceCulture);
            }
        }
        
        internal static string Menu_LibraryIO_Format {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59488), resourceCulture);
            }
        }
        
        internal static string Menu_Manager_AdjustCompanyStandard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59531), resourceCulture);
            }
        }
        
        internal static string Menu_Manager_Article {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59600), resourceCulture);
            }
        }
        
        internal static string Menu_Manager_SelectCompanyStandard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59641), resourceCulture);
            }
        }
        
        internal static string Menu_Project {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59710), resourceCulture);
            }
        }
        
        internal static string Menu_Project_ApplicationModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59735), resourceCulture);
            }
        }
        
        internal static string Menu_Project_ElectricalPanel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59798), resourceCulture);
            }
        }
        
        internal static string Menu_Project_EngineeringEngineering {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59855), resourceCulture);
            }
        }
        
        internal static string Menu_Project_HardwareConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59926), resourceCulture);
            }
        }
        
        internal static string Menu_Project_HardwareProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(59995), resourceCulture);
            }
        }
        
        internal static string Menu_Project_IoPanel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60052), resourceCulture);
            }
        }
        
        internal static string Menu_Project_IOPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60093), resourceCulture);
            }
        }
        
        internal static string Menu_Project_LogicalConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60140), resourceCulture);
            }
        }
        
        internal static string Menu_Project_LogicalLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60207), resourceCulture);
            }
        }
        
        internal static string Menu_Project_NetworkConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60264), resourceCulture);
            }
        }
        
        internal static string Menu_Project_PanelConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60331), resourceCulture);
            }
        }
        
        internal static string Menu_Project_PanelSpecification {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60394), resourceCulture);
            }
        }
        
        internal static string Menu_Project_Projects {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60457), resourceCulture);
            }
        }
        
        internal static string Menu_Project_ProjectSpecification {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60500), resourceCulture);
            }
        }
        
        internal static string Menu_Project_ScadaLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60567), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectArticle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60620), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectDashboard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60659), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectDocuments {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60702), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectElectrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60745), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectElectricalLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60790), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60851), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectIOPosition {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60880), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectLogicalDetail {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60925), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectPanel {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(60976), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectProductStructure {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61011), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectProject {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61068), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectReports {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61107), resourceCulture);
            }
        }
        
        internal static string Menu_ProjectScadaDetail {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61146), resourceCulture);
            }
        }
        
        internal static string Menu_System {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61193), resourceCulture);
            }
        }
        
        internal static string Menu_System_Users {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61216), resourceCulture);
            }
        }
        
        internal static string Menu_System_USers_DefineUserProfile {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61251), resourceCulture);
            }
        }
        
        internal static string Menu_System_LicenseeConfiguration {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61322), resourceCulture);
            }
        }
        
        internal static string Menu_System_LoggedInUsers {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61389), resourceCulture);
            }
        }
        
        internal static string Menu_System_Options {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61440), resourceCulture);
            }
        }
        
        /// <summary>
        /// This is also an ordinary lookup that only returns a string. Setting Culture is still the
        /// only way to steer which language the properties answer in.
        /// </summary>
        internal static string nl_NL {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61479), resourceCulture);
            }
        }
        
        /// <summary>
        /// Both this and Button_No are separate properties with separate keys, so changing one
        /// resource entry does not change the other.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61490), resourceCulture);
            }
        }
        
        internal static string Position {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61495), resourceCulture);
            }
        }
        
        internal static string ProjectIsInUseBy {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61512), resourceCulture);
            }
        }
        
        internal static string Question_ChangeAndGenerateTagId {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61545), resourceCulture);
            }
        }
        
        internal static string Question_DeleteUsedArticle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61608), resourceCulture);
            }
        }
        
        internal static string Question_DeleteUsedTypical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61661), resourceCulture);
            }
        }
        
        internal static string Question_DeleteUsedAttributeLookUpItemValue {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61714), resourceCulture);
            }
        }
        
        internal static string Question_DeleteUsedCompanyStandard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61801), resourceCulture);
            }
        }
        
        internal static string Question_DeleteUsedProductNames {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61870), resourceCulture);
            }
        }
        
        internal static string Question_DeSelectItemsInVariantOptionsInDerivedInterfaces {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(61933), resourceCulture);
            }
        }
        
        internal static string Question_DeSelectItemsInVariantOptionsInDerivedProducts {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62048), resourceCulture);
            }
        }
        
        internal static string Question_DeSelectItemsInVariantOptionsInProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62159), resourceCulture);
            }
        }
        
        internal static string Question_DivideAllSelectedSpareIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62254), resourceCulture);
            }
        }
        
        internal static string Question_DivideAllUnAssignedIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62321), resourceCulture);
            }
        }
        
        internal static string Question_DivideSelectionUnAssignedIO {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62382), resourceCulture);
            }
        }
        
        internal static string Question_DoYouStillWantToDeleteItem {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62455), resourceCulture);
            }
        }
        
        internal static string Question_DoYouStillWantToDivideSelectedTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62526), resourceCulture);
            }
        }
        
        internal static string Question_GenerateTagIdForChildren {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62621), resourceCulture);
            }
        }
        
        internal static string Question_Import_Duplicate_Textfile {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62688), resourceCulture);
            }
        }
        
        internal static string IOPanel_AssignPanelToChildProducts {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62757), resourceCulture);
            }
        }
        
        internal static string Question_IncludeChildrenWhenSynchronizeVariantOptions {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62826), resourceCulture);
            }
        }
        
        internal static string Question_RemoveUsedAllowedSignalType {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(62933), resourceCulture);
            }
        }
        
        internal static string Question_SelectItemsInVariantOptionsInDerivedInterfaces {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63006), resourceCulture);
            }
        }
        
        internal static string Question_SelectItemsInVariantOptionsInDerivedProducts {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63117), resourceCulture);
            }
        }
        
        internal static string Question_SelectItemsInVariantOptionsInProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63224), resourceCulture);
            }
        }
        
        internal static string Question_SureToChangeProduct {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63315), resourceCulture);
            }
        }
        
        internal static string ReferencedIn {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63372), resourceCulture);
            }
        }
        
        internal static string Remove_AttributeExpression {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63397), resourceCulture);
            }
        }
        
        internal static string Remove_IOChannelConfigurations {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63450), resourceCulture);
            }
        }
        
        internal static string Report_ArticleDetails_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63511), resourceCulture);
            }
        }
        
        internal static string Report_ArticleDetails_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63578), resourceCulture);
            }
        }
        
        internal static string Report_ArticleOverview_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63631), resourceCulture);
            }
        }
        
        internal static string Report_ArticleOverview_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63700), resourceCulture);
            }
        }
        
        internal static string Report_ArticlePanelOverview_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63755), resourceCulture);
            }
        }
        
        internal static string Report_ArticlePanelOverview_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63834), resourceCulture);
            }
        }
        
        internal static string Report_IOOverview_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63899), resourceCulture);
            }
        }
        
        internal static string Report_IOOverview_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(63958), resourceCulture);
            }
        }
        
        internal static string Report_IOPosition_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64003), resourceCulture);
            }
        }
        
        internal static string Report_IOPosition_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64062), resourceCulture);
            }
        }
        
        internal static string Report_IOSymbolic__Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64107), resourceCulture);
            }
        }
        
        internal static string Report_IOSymbolic_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64168), resourceCulture);
            }
        }
        
        internal static string Report_Tag {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64213), resourceCulture);
            }
        }
        
        internal static string Report_TagSpecification_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64234), resourceCulture);
            }
        }
        
        internal static string Report_TagSpecification_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64305), resourceCulture);
            }
        }
        
        internal static string ReportExcel_ArticleDetails_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64362), resourceCulture);
            }
        }
        
        internal static string ReportExcel_ArticleDetails_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64439), resourceCulture);
            }
        }
        
        internal static string ReportExcel_CaptionArticleCount {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64502), resourceCulture);
            }
        }
        
        internal static string ReportExcel_PrintTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64565), resourceCulture);
            }
        }
        
        internal static string ReportExcel_ProjectProductDetails_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64610), resourceCulture);
            }
        }
        
        internal static string ReportExcel_ProjectProductDetails_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64701), resourceCulture);
            }
        }
        
        internal static string ReportExcel_VariantOptionOverview_Description {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64778), resourceCulture);
            }
        }
        
        internal static string ReportExcel_VariantOptionOverview_Name {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64869), resourceCulture);
            }
        }
        
        internal static string ReportHeader_Address {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64946), resourceCulture);
            }
        }
        
        internal static string ReportLabel_ProjectName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(64987), resourceCulture);
            }
        }
        
        internal static string ReportLabel_ProjectNumber {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65034), resourceCulture);
            }
        }
        
        internal static string SelectTagCodeFormatType_Caption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65085), resourceCulture);
            }
        }
        
        internal static string SelectTagCodeFormatType_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65148), resourceCulture);
            }
        }
        
        internal static string SelectTagCodeFormatType_TypeCaption {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65205), resourceCulture);
            }
        }
        
        internal static string Settings_Electrical {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65276), resourceCulture);
            }
        }
        
        internal static string Settings_Electrical_AutoCAD {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65315), resourceCulture);
            }
        }
        
        internal static string Settings_Electrical_Eplan {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65370), resourceCulture);
            }
        }
        
        internal static string Settings_General {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65421), resourceCulture);
            }
        }
        
        internal static string SoftwareGeneration_GenerationAborted {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65454), resourceCulture);
            }
        }
        
        internal static string SoftwareGeneration_GenerationComplete {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65527), resourceCulture);
            }
        }
        
        internal static string SoftwareGeneration_InitializingGenerator {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65602), resourceCulture);
            }
        }
        
        internal static string SoftwareGeneration_StartProcessingLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65683), resourceCulture);
            }
        }
        
        internal static string SoftwareGeneration_StartProcessingTemplatesOfLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65768), resourceCulture);
            }
        }
        
        internal static string SoftwareGeneration_WritingFileForPlugin {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65875), resourceCulture);
            }
        }
        
        internal static string StatusBarActiveProjectLanguage {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(65954), resourceCulture);
            }
        }
        
        internal static string StatusBarDatabaseName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66015), resourceCulture);
            }
        }
        
        internal static string StatusBarLicensee {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66058), resourceCulture);
            }
        }
        
        internal static string StatusBarNoActiveProjectLanguage {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66093), resourceCulture);
            }
        }
        
        internal static string StatusBarProfile {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66158), resourceCulture);
            }
        }
        
        internal static string StatusBarServerName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66191), resourceCulture);
            }
        }
        
        internal static string StatusBarUserName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66230), resourceCulture);
            }
        }
        
        internal static string SymbolicCannotBeChanged {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66265), resourceCulture);
            }
        }
        
        internal static string TagCodeFormatItemContainsMultipleMarkers {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66312), resourceCulture);
            }
        }
        
        internal static string TMSplshScreen_LoadingModules {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66393), resourceCulture);
            }
        }
        
        internal static string ToolTip_AttributeExpression {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66450), resourceCulture);
            }
        }
        
        internal static string ToolTip_CreateAttributeRelationContent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66505), resourceCulture);
            }
        }
        
        internal static string ToolTip_CreateAttributeRelationTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66582), resourceCulture);
            }
        }
        
        internal static string ToolTip_ElectricalTypicalUC_Stamp_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66655), resourceCulture);
            }
        }
        
        internal static string ToolTip_ImportForm_ImportEmptyValues_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66732), resourceCulture);
            }
        }
        
        internal static string ToolTip_ImportForm_ImportEmptyValues_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66815), resourceCulture);
            }
        }
        
        internal static string ToolTip_NewDataBaseName {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66900), resourceCulture);
            }
        }
        
        internal static string ToolTip_NewDataBaseUsers {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66947), resourceCulture);
            }
        }
        
        internal static string ToolTip_RemoveAttributeRelationContent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(66996), resourceCulture);
            }
        }
        
        internal static string ToolTip_RemoveAttributeRelationTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67073), resourceCulture);
            }
        }
        
        internal static string ToolTip_RemoveFromAttributeRelationContent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67146), resourceCulture);
            }
        }
        
        internal static string ToolTip_RemoveFromAttributeRelationTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67231), resourceCulture);
            }
        }
        
        internal static string ToolTip_ResetRelationTableContent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67312), resourceCulture);
            }
        }
        
        internal static string ToolTip_ResetRelationTableTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67379), resourceCulture);
            }
        }
        
        internal static string ToolTip_ResetTreeContent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67442), resourceCulture);
            }
        }
        
        internal static string ToolTip_ResetTreeTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67491), resourceCulture);
            }
        }
        
        internal static string ToolTip_ShowInRelationTableContent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67536), resourceCulture);
            }
        }
        
        internal static string ToolTip_ShowInRelationTableTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67605), resourceCulture);
            }
        }
        
        internal static string ToolTip_ShowInTreeContent {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67670), resourceCulture);
            }
        }
        
        internal static string ToolTip_ShowInTreeTitle {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67721), resourceCulture);
            }
        }
        
        internal static string ToolTip_SoftwareGeneration_GenerateStyle_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67768), resourceCulture);
            }
        }
        
        internal static string ToolTip_SoftwareGeneration_GenerateStyle_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67859), resourceCulture);
            }
        }
        
        internal static string ToolTip_SoftwareGeneration_Subfolders_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(67952), resourceCulture);
            }
        }
        
        internal static string ToolTip_SoftwareGeneration_Subfolders_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68037), resourceCulture);
            }
        }
        
        internal static string ToolTip_TagStructureFormat_ExampleTag_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68124), resourceCulture);
            }
        }
        
        internal static string ToolTip_TagStructureFormat_Separators_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68209), resourceCulture);
            }
        }
        
        internal static string ToolTip_TagStructureFormat_TagStructure_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68294), resourceCulture);
            }
        }
        
        internal static string ToolTip_TakeOverIoChannel_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68383), resourceCulture);
            }
        }
        
        internal static string ToolTip_TakeOverIoChannel_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68444), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_CleanDatabases_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68507), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_CleanDatabases_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68572), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_Databases_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68639), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_Databases_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68694), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_NewDatabase_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68751), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_NewDatabase_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68810), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_UpdateDatabases_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68871), resourceCulture);
            }
        }
        
        internal static string ToolTip_TMCC_UpdateDatabases_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(68938), resourceCulture);
            }
        }
        
        internal static string ToolTip_TypicalElectrical_AllowPositinChanges_Text {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69007), resourceCulture);
            }
        }
        
        internal static string ToolTip_TypicalElectrical_AllowPositinChanges_Title {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69108), resourceCulture);
            }
        }
        
        internal static string UnMarkSource_With_LinkedTargets {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69211), resourceCulture);
            }
        }
        
        internal static string UnMarkSources_With_LinkedTargets {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69274), resourceCulture);
            }
        }
        
        internal static string UpdateDataBase_CleanDatabase {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69339), resourceCulture);
            }
        }
        
        internal static string UpdateDatabase_ConfirmDataBase_Explanations {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69396), resourceCulture);
            }
        }
        
        internal static string UpdateDatabase_ConfirmDataBase_UpDateToVersion {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69483), resourceCulture);
            }
        }
        
        internal static string UpdateDatabase_CorrectLogLocation_ClickNext {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69576), resourceCulture);
            }
        }
        
        internal static string UpdateDataBase_Initializing {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69663), resourceCulture);
            }
        }
        
        internal static string UpdateDatabase_Step_Of_Total {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69718), resourceCulture);
            }
        }
        
        internal static string UpdateDataBase_UpdateReports {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69775), resourceCulture);
            }
        }
        
        internal static string UpdateDataBase_UpdatingDataBase {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69832), resourceCulture);
            }
        }
        
        internal static string UpdateDatabase_ValidDataBase_ClickNext {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69895), resourceCulture);
            }
        }
        
        internal static string UserLanguage_Update {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(69972), resourceCulture);
            }
        }
        
        internal static string UserProfile_Update {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70011), resourceCulture);
            }
        }
        
        internal static string Waring_SoftwareGeneration_DuplicateSectionFoundInLocation {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70048), resourceCulture);
            }
        }
        
        internal static string Warning_CancelImport {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70163), resourceCulture);
            }
        }
        
        internal static string Warning_CannotDeleteAFixedObject {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70204), resourceCulture);
            }
        }
        
        internal static string Warning_CannotEditFixedDashboard {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70269), resourceCulture);
            }
        }
        
        internal static string Warning_CannotEditFixedReport {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70334), resourceCulture);
            }
        }
        
        internal static string Warning_CannotEnterFunctionMatchIfSourceIsSelected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70393), resourceCulture);
            }
        }
        
        internal static string Warning_CannotPlaceTypicalSoftware_NoSectionFound {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70494), resourceCulture);
            }
        }
        
        internal static string Warning_CannotPlaceTypicalSoftware_NoTemplateFound {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70593), resourceCulture);
            }
        }
        
        internal static string Warning_ChangeType_AttributeInUse {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70694), resourceCulture);
            }
        }
        
        internal static string Warning_ChangingTheValuesetSelectorWillClearValueSetValues {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70761), resourceCulture);
            }
        }
        
        internal static string SetSystemOptionSetting {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70878), resourceCulture);
            }
        }
        
        internal static string Warning_CheckingTypicalElectrical_AllowPositionChanges {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(70923), resourceCulture);
            }
        }
        
        internal static string Warning_CheckProjectSettings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71032), resourceCulture);
            }
        }
        
        internal static string Warning_ConfirmIoChannelConfigurationCanBeChangeToLinkIo {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71089), resourceCulture);
            }
        }
        
        internal static string Warning_Databases_Not_Found {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71202), resourceCulture);
            }
        }
        
        internal static string Warning_InUpperCase {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71257), resourceCulture);
            }
        }
        
        internal static string Warning_InvalidImageFound {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71296), resourceCulture);
            }
        }
        
        internal static string Warning_IoSymbolicTranslatedValue_DuplicateEntry {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71347), resourceCulture);
            }
        }
        
        internal static string Warning_ManufacturerGroupUsedInValuesetConfig {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71444), resourceCulture);
            }
        }
        
        internal static string Warning_MaximumAmountExceeded {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71535), resourceCulture);
            }
        }
        
        internal static string Warning_ModuleDoesNotContainsAllKeyAttributesForValueset {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71594), resourceCulture);
            }
        }
        
        internal static string Warning_NoActiveLocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71707), resourceCulture);
            }
        }
        
        internal static string Warning_NoArticleSettings {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71768), resourceCulture);
            }
        }
        
        internal static string warning_NoAttributeGroupsFound {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71819), resourceCulture);
            }
        }
        
        internal static string Warning_NoDocumentDirectoryFound {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71880), resourceCulture);
            }
        }
        
        internal static string Warning_NoDocumentsSelectedToFilter {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(71945), resourceCulture);
            }
        }
        
        internal static string Warning_NoFileAvailable {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72016), resourceCulture);
            }
        }
        
        internal static string Warning_NoLocationsInLocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72063), resourceCulture);
            }
        }
        
        internal static string Warning_NoManufacturerGroupSelected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72134), resourceCulture);
            }
        }
        
        internal static string Warning_NoSelectedElectricalTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72205), resourceCulture);
            }
        }
        
        internal static string Warning_NoSelectedLogicalTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72278), resourceCulture);
            }
        }
        
        internal static string Warning_NoSelectedScadaTypicals {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72345), resourceCulture);
            }
        }
        
        internal static string Warning_NoTypeSelected_ToShowFile {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72408), resourceCulture);
            }
        }
        
        internal static string Warning_NoUnitOrCpuSelected {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72475), resourceCulture);
            }
        }
        
        internal static string Warning_OnlyDeleteLocationFormat {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72530), resourceCulture);
            }
        }
        
        internal static string Warning_ReportDataHasChanged {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72595), resourceCulture);
            }
        }
        
        internal static string Warning_ReportParameterNameChanged {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72652), resourceCulture);
            }
        }
        
        internal static string Warning_StartValueNotNumeric {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72721), resourceCulture);
            }
        }
        
        internal static string Warning_UnCheckingTypicalElectrical_AllowPositionChanges {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72778), resourceCulture);
            }
        }
        
        internal static string WarningRestructureTagIdsNotPossible {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72891), resourceCulture);
            }
        }
        
        internal static string WarningRestructureTagIdsNotPossible_PressOkToContinue {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(72962), resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last property. Decode is called with 73069 on each read, after which
        /// GetString runs with resourceCulture in the same way as for every getter above.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString(ResourceDecoder.Decode(73069), resourceCulture);
            }
        }
    }
}
#pragma warning restore
