using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using TranslationDictionary = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Maps each entity kind to the access right it needs and to the menu path shown for it. Both
    /// tables are filled once by the static constructor and only read afterwards. A kind missing
    /// from a table is not an error: the lookup methods fall back instead.
    /// </summary>
    public static class ReferenceHelper
    {
        /// <summary>
        /// Joins menu levels into one path. Three levels A, B and C become "A &gt;&gt; B &gt;&gt;
        /// C", with nothing added before the first level or after the last.
        /// </summary>
        private const string DISPLAY_NAME_SEPARATOR = " >> ";

        /// <summary>
        /// Several kinds may share one permission, but each kind can appear only once as a key.
        /// </summary>
        private static readonly Dictionary<EntityType, UserPermission> fUserPermissionsDictionary;
        /// <summary>
        /// Holds finished strings rather than keys into TranslationDictionary, so the text is fixed
        /// at the moment the static constructor runs.
        /// </summary>
        private static readonly Dictionary<EntityType, string> fDisplayNameDictionary;

        /// <summary>
        /// Runs once, before the first call to either lookup method. A duplicate key in either
        /// collection initializer makes Add throw. Any exception here leaves the type unusable:
        /// every later call into this class throws TypeInitializationException instead of falling
        /// back. Give each entity kind at most one entry per table when extending them.
        /// </summary>
        static ReferenceHelper()
        {
            // LibraryProduct and LibraryProductConfiguration both map to LogicalModules.
            // LibraryInterface and LibraryInterfaceContact both map to Schnittstelle. Holding one
            // of those permissions therefore opens both kinds. A kind added to EntityType but not
            // to this table gets UserPermission.Nichts from GetUserPermissionFromType.
            fUserPermissionsDictionary = new Dictionary<EntityType, UserPermission>
            {
                { EntityType.LibraryAttribute, UserPermission.Attribut },
                { EntityType.LibraryAttributeFilter, UserPermission.AttributFilter },
                { EntityType.ProjectDocument, UserPermission.ProjectDocuments },
                { EntityType.LibraryDocumentationType, UserPermission.Dokumentationsart },
                { EntityType.ProjectHardwareStructure, UserPermission.LogicalHardwareStruktur },
                { EntityType.LibraryIoStation, UserPermission.IoBaugruppe },
                { EntityType.LibraryIoType, UserPermission.IoBauform },
                { EntityType.LibraryIoUnit, UserPermission.IoGeraet },
                { EntityType.ProjectElectricalLocation, UserPermission.ElectricalLocation },
                { EntityType.LibraryLocationFormatDocumentation, UserPermission.LocationDokumentation },
                { EntityType.LibraryLocationFormatElectrical, UserPermission.LocationElektro },
                { EntityType.LibraryLocationFormatLogical, UserPermission.LocationLogical },
                { EntityType.LibraryLocationFormatScada, UserPermission.LocationScada },
                { EntityType.ProjectLogicalLocation, UserPermission.LogicalLocations },
                { EntityType.ProjectScadaLocation, UserPermission.ScadaLocations },
                { EntityType.LibraryDocumentationModule, UserPermission.DokumentationModule },
                { EntityType.LibraryElectricalModule, UserPermission.ElektroModule },
                { EntityType.LibraryIoModule, UserPermission.IoModule },
                { EntityType.LibraryLogicalModule, UserPermission.LogikModule },
                { EntityType.LibraryScadaModule, UserPermission.ScadaModule },
                { EntityType.ProjectPanel, UserPermission.Panel },
                { EntityType.LibraryPanel, UserPermission.Schaltschrank },
                { EntityType.LibraryProduct, UserPermission.LogicalModules },
                { EntityType.LibraryProductConfiguration, UserPermission.LogicalModules },
                { EntityType.LibraryInterface, UserPermission.Schnittstelle },
                { EntityType.LibraryInterfaceContact, UserPermission.Schnittstelle },
                { EntityType.ProjectData, UserPermission.Revisionindex },
                { EntityType.LibraryProject, UserPermission.ProjectTemplate },
                { EntityType.ProjectProductStructure, UserPermission.LogicalProductStruktur },
                { EntityType.LibraryDocumentationTemplate, UserPermission.DokumentationTemplate },
                { EntityType.LibraryElectricalTemplate, UserPermission.ElektroTemplate },
                { EntityType.LibraryLogicalTemplate, UserPermission.LogikTemplate },
                { EntityType.LibraryScadaTemplate, UserPermission.ScadaTemplate },
                { EntityType.LibraryElectricalTemplateType, UserPermission.ElektroTemplateTyp },
                { EntityType.LibraryLogicalTemplateType, UserPermission.LogikTemplateTyp },
                { EntityType.LibraryScadaTemplateType, UserPermission.ScadaTemplateTyp },
                { EntityType.LibraryDocumentationTemplateType, UserPermission.DokumentationTemplateTyp },
                { EntityType.LibraryElectricalTypicalDetail, UserPermission.ElektroTypical },
                { EntityType.LibraryLogicalTypicalDetail, UserPermission.LogikTypical },
                { EntityType.LibraryScadaTypicalDetail, UserPermission.ScadaTypical },
                { EntityType.Value, UserPermission.Wert }
            };

            // Each path is concatenated from TranslationDictionary values read at this point. If
            // those values change later, the stored paths keep the earlier text. Both tables
            // currently list the same kinds. A kind added to only one of them gets a real entry
            // there and the fallback from the other lookup. Project entries start at Menu_Project
            // and library entries at Menu_Library, followed by one or two further levels.
            // LibraryInterface and LibraryInterfaceContact build the same path, so the display
            // name alone cannot tell those two apart.
            fDisplayNameDictionary = new Dictionary<EntityType, string>
            {
                { EntityType.LibraryAttribute,                  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Attributes },
                { EntityType.LibraryAttributeFilter,            TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Attributes
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Attributes_AttributesFilter },
                { EntityType.ProjectDocument,                   TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectDocuments },
                { EntityType.LibraryDocumentationType,          TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Type },
                { EntityType.ProjectHardwareStructure,          TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Project_HardwareStructure },
                { EntityType.LibraryIoStation,                  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Station },
                { EntityType.LibraryIoType,                     TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Type },
                { EntityType.LibraryIoUnit,                     TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Unit },
                { EntityType.ProjectElectricalLocation,         TranslationDictionary.Menu_Project 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectElectrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectElectricalLocation },
                { EntityType.LibraryLocationFormatDocumentation, TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_LocationFormat },
                { EntityType.LibraryLocationFormatElectrical,   TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_LocationFormat },
                { EntityType.LibraryLocationFormatLogical,      TranslationDictionary.Menu_Library 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_LocationFormat },
                { EntityType.LibraryLocationFormatScada,        TranslationDictionary.Menu_Library 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_LocationFormat },
                { EntityType.ProjectLogicalLocation,            TranslationDictionary.Menu_Project 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Project_LogicalLocation },
                { EntityType.ProjectScadaLocation,              TranslationDictionary.Menu_Project 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Project_ScadaLocation },
                { EntityType.LibraryDocumentationModule,        TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Module },
                { EntityType.LibraryElectricalModule,           TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_Module },
                { EntityType.LibraryIoModule,                   TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Module },
                { EntityType.LibraryLogicalModule,              TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_Module },
                { EntityType.LibraryScadaModule,                TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_Module },
                { EntityType.ProjectPanel,                      TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectPanel },
                { EntityType.LibraryPanel,                      TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Panel },
                { EntityType.LibraryProduct,                    TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products },
                { EntityType.LibraryProductConfiguration,       TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.ProductConfiguration },
                { EntityType.LibraryInterface,                  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Interfaces },
                { EntityType.LibraryInterfaceContact,           TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Interfaces },
                { EntityType.ProjectData,                       TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Projects },
                { EntityType.LibraryProject,                    TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Project },
                { EntityType.ProjectProductStructure,           TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectProductStructure },
                { EntityType.LibraryDocumentationTemplate,      TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Template },
                { EntityType.LibraryElectricalTemplate,         TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_Template },
                { EntityType.LibraryLogicalTemplate,            TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_Template },
                { EntityType.LibraryScadaTemplate,              TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_Template },
                { EntityType.LibraryElectricalTemplateType,     TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_TemplateType },
                { EntityType.LibraryLogicalTemplateType,        TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_TemplateType },
                { EntityType.LibraryScadaTemplateType,          TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_TemplateType },
                { EntityType.LibraryDocumentationTemplateType,  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Typical },
                { EntityType.LibraryElectricalTypicalDetail,    TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_Typical },
                { EntityType.LibraryLogicalTypicalDetail,       TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_Typical },
                { EntityType.LibraryScadaTypicalDetail,         TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_Typical },
                { EntityType.Value,                             TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_ValueSet }
            };
        }

        /// <summary>
        /// Never throws for an unknown kind. Anything not in the table yields
        /// UserPermission.Nichts, so callers must handle Nichts as an ordinary result rather than
        /// expect an error.
        /// </summary>
        internal static UserPermission GetUserPermissionFromType(EntityType type)
        {
            if (!fUserPermissionsDictionary.TryGetValue(type, out var result))
                return UserPermission.Nichts;

            return result;
        }

        /// <summary>
        /// An unmapped kind gets its enum member name as raw, untranslated text instead of a menu
        /// path. A value cast from an integer that matches no EntityType member comes back as its
        /// number, for example "999".
        /// </summary>
        internal static string BuildDisplayName(EntityType entityType)
        {
            if (!fDisplayNameDictionary.TryGetValue(entityType, out var displayName))
                return entityType.ToString();

            return displayName;
        }
    }
}
