/*
 * Maps entity types to the user permission that governs them and to a readable location string
 * built from menu resource texts. Both tables are filled once in the static constructor and are
 * only read afterwards, by the two lookup methods. Each lookup handles a type that is missing from
 * its table: the permission lookup falls back to UserPermission.Nichts, and the name lookup falls
 * back to the enum member's own name. Both tables list the same entity types, so adding a new type
 * to only one of them leaves the other lookup on its fallback for that type.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using TranslationDictionary = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Being static, the class has no instances, and all its state is in the two readonly
    /// dictionaries. The first access to either lookup method triggers the static constructor, so
    /// the tables are always complete before any lookup runs.
    /// </summary>
    public static class ReferenceHelper
    {
        /// <summary>
        /// Joins the menu texts of one path into a single string, so a type with three segments
        /// reads as "A &gt;&gt; B &gt;&gt; C". Because this is a const that is used only inside the
        /// static constructor, changing it changes every display name at once.
        /// </summary>
        private const string DISPLAY_NAME_SEPARATOR = " >> ";

        /// <summary>
        /// Several keys share one value: Product and ProductConfiguration both map to
        /// LogicalModules, and ProductInterface and ProductInterfaceAttribute both map to
        /// Schnittstelle. A permission therefore cannot be turned back into a single entity type.
        /// The field reference is readonly, and the class itself never adds or removes entries
        /// after the static constructor.
        /// </summary>
        private static readonly Dictionary<EntityType, UserPermission> fUserPermissionsDictionary;
        /// <summary>
        /// Holds finished, already concatenated strings, so a lookup is a plain dictionary read
        /// with no string building per call. The texts are fixed when the class is first used:
        /// whatever the resource properties return at that moment is kept for the rest of the
        /// process.
        /// </summary>
        private static readonly Dictionary<EntityType, string> fDisplayNameDictionary;

        /// <summary>
        /// The runtime runs this exactly once, before the first member access. Both dictionaries
        /// are built here, so neither lookup method can ever see a null table. If either
        /// initializer throws, every later use of the class fails with a
        /// TypeInitializationException instead of retrying. A duplicate key is one such case.
        /// </summary>
        static ReferenceHelper()
        {
            // The collection initializer calls Add for each entry, so listing the same EntityType
            // twice throws an ArgumentException while the class is being initialised. Entries are
            // kept in alphabetical order of the entity type, as in the display name table below.
            // The order has no effect on lookups, but it makes the two tables easy to compare line
            // by line.
            fUserPermissionsDictionary = new Dictionary<EntityType, UserPermission>
            {
                { EntityType.Attribute, UserPermission.Attribut },
                { EntityType.AttributeFilter, UserPermission.AttributFilter },
                { EntityType.Document, UserPermission.ProjectDocuments },
                { EntityType.DocumentType, UserPermission.Dokumentationsart },
                { EntityType.HardwareProduct, UserPermission.LogicalHardwareStruktur },
                { EntityType.IoStation, UserPermission.IoBaugruppe },
                { EntityType.IoType, UserPermission.IoBauform },
                { EntityType.IoUnit, UserPermission.IoGeraet },
                { EntityType.LocationElectrical, UserPermission.ElectricalLocation },
                { EntityType.LocationFormatDocument, UserPermission.LocationDokumentation },
                { EntityType.LocationFormatElectrical, UserPermission.LocationElektro },
                { EntityType.LocationFormatLogical, UserPermission.LocationLogical },
                { EntityType.LocationFormatScada, UserPermission.LocationScada },
                { EntityType.LocationLogical, UserPermission.LogicalLocations },
                { EntityType.LocationScada, UserPermission.ScadaLocations },
                { EntityType.ModuleDocument, UserPermission.DokumentationModule },
                { EntityType.ModuleElectrical, UserPermission.ElektroModule },
                { EntityType.ModuleIO, UserPermission.IoModule },
                { EntityType.ModuleLogical, UserPermission.LogikModule },
                { EntityType.ModuleScada, UserPermission.ScadaModule },
                { EntityType.Panel, UserPermission.Panel },
                { EntityType.PanelDefinition, UserPermission.Schaltschrank },
                { EntityType.Product, UserPermission.LogicalModules },
                { EntityType.ProductConfiguration, UserPermission.LogicalModules },
                { EntityType.ProductInterface, UserPermission.Schnittstelle },
                { EntityType.ProductInterfaceAttribute, UserPermission.Schnittstelle },
                { EntityType.Project, UserPermission.Revisionindex },
                { EntityType.ProjectDefinition, UserPermission.ProjectTemplate },
                { EntityType.ProjectProduct, UserPermission.LogicalProductStruktur },
                { EntityType.TemplateDocument, UserPermission.DokumentationTemplate },
                { EntityType.TemplateElectrical, UserPermission.ElektroTemplate },
                { EntityType.TemplateLogical, UserPermission.LogikTemplate },
                { EntityType.TemplateScada, UserPermission.ScadaTemplate },
                { EntityType.TemplateTypeElectrical, UserPermission.ElektroTemplateTyp },
                { EntityType.TemplateTypeLogical, UserPermission.LogikTemplateTyp },
                { EntityType.TemplateTypeScada, UserPermission.ScadaTemplateTyp },
                { EntityType.TypicalDocument, UserPermission.DokumentationTemplateTyp },
                { EntityType.TypicalElectrical, UserPermission.ElektroTypical },
                { EntityType.TypicalLogical, UserPermission.LogikTypical },
                { EntityType.TypicalScada, UserPermission.ScadaTypical },
                { EntityType.ValueSet, UserPermission.Wert }
            };

            // Each value is a menu path. It starts with Menu_Library or Menu_Project, is followed
            // by one or two submenu texts, and the parts are joined with DISPLAY_NAME_SEPARATOR.
            // For example, IoType becomes Menu_Library + " >> " + Menu_LibraryIO + " >> " +
            // Menu_Library_IO_Type, so if those resources read X, Y and Z the stored name is "X >>
            // Y >> Z". ProductConfiguration ends with the ProductConfiguration resource rather
            // than a Menu_ entry. ProductInterface and ProductInterfaceAttribute produce the same
            // string, so their display names cannot tell them apart.
            fDisplayNameDictionary = new Dictionary<EntityType, string>
            {
                { EntityType.Attribute,                  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Attributes },
                { EntityType.AttributeFilter,            TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Attributes
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Attributes_AttributesFilter },
                { EntityType.Document,                   TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectDocuments },
                { EntityType.DocumentType,          TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Type },
                { EntityType.HardwareProduct,          TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Project_HardwareStructure },
                { EntityType.IoStation,                  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Station },
                { EntityType.IoType,                     TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Type },
                { EntityType.IoUnit,                     TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Unit },
                { EntityType.LocationElectrical,         TranslationDictionary.Menu_Project 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectElectrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectElectricalLocation },
                { EntityType.LocationFormatDocument, TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_LocationFormat },
                { EntityType.LocationFormatElectrical,   TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_LocationFormat },
                { EntityType.LocationFormatLogical,      TranslationDictionary.Menu_Library 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_LocationFormat },
                { EntityType.LocationFormatScada,        TranslationDictionary.Menu_Library 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_LocationFormat },
                { EntityType.LocationLogical,            TranslationDictionary.Menu_Project 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Project_LogicalLocation },
                { EntityType.LocationScada,              TranslationDictionary.Menu_Project 
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Project_ScadaLocation },
                { EntityType.ModuleDocument,        TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Module },
                { EntityType.ModuleElectrical,           TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_Module },
                { EntityType.ModuleIO,                   TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_LibraryIO
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_IO_Module },
                { EntityType.ModuleLogical,              TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_Module },
                { EntityType.ModuleScada,                TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_Module },
                { EntityType.Panel,                      TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectPanel },
                { EntityType.PanelDefinition,                      TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Panel },
                { EntityType.Product,                    TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products },
                { EntityType.ProductConfiguration,       TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.ProductConfiguration },
                { EntityType.ProductInterface,                  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Interfaces },
                { EntityType.ProductInterfaceAttribute,           TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Products
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Interfaces },
                { EntityType.Project,                       TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Projects },
                { EntityType.ProjectDefinition,                    TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Project },
                { EntityType.ProjectProduct,           TranslationDictionary.Menu_Project
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_ProjectProductStructure },
                { EntityType.TemplateDocument,      TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Template },
                { EntityType.TemplateElectrical,         TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_Template },
                { EntityType.TemplateLogical,            TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_Template },
                { EntityType.TemplateScada,              TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_Template },
                { EntityType.TemplateTypeElectrical,     TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_TemplateType },
                { EntityType.TemplateTypeLogical,        TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_TemplateType },
                { EntityType.TemplateTypeScada,          TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_TemplateType },
                { EntityType.TypicalDocument,  TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Documentation_Typical },
                { EntityType.TypicalElectrical,    TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Electrical_Typical },
                { EntityType.TypicalLogical,       TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Logical_Typical },
                { EntityType.TypicalScada,         TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_Scada_Typical },
                { EntityType.ValueSet,                             TranslationDictionary.Menu_Library
                                                                                       + DISPLAY_NAME_SEPARATOR + TranslationDictionary.Menu_Library_ValueSet }
            };
        }

        /// <summary>
        /// Resolves the permission with a single hash lookup and never throws for an enum input.
        /// For example, EntityType.Product returns UserPermission.LogicalModules. Any type not in
        /// the table, including an integer cast to EntityType that matches no member, returns
        /// UserPermission.Nichts.
        /// </summary>
        internal static UserPermission GetUserPermissionFromType(EntityType type)
        {
            // TryGetValue is used so that an unmapped type falls through to the default rather
            // than raising the KeyNotFoundException that the indexer would throw. EntityType is an
            // enum, so a null key cannot occur here.
            if (!fUserPermissionsDictionary.TryGetValue(type, out var result))
                return UserPermission.Nichts;

            // The result is the value stored for this type. Because several types share a value,
            // two different inputs can return the same permission.
            return result;
        }

        /// <summary>
        /// Returns the prebuilt menu path for the type, and does not build or translate anything at
        /// call time. For example, EntityType.Panel returns Menu_Project + " &gt;&gt; " +
        /// Menu_ProjectPanel. Callers get the same string for the same type for as long as the
        /// process runs.
        /// </summary>
        internal static string BuildDisplayName(EntityType entityType)
        {
            // The fallback is Enum.ToString. For a defined member missing from the table, this is
            // the member's identifier, which is not localised. For an integer cast to EntityType
            // that matches no member, it is the number written in digits, such as "999".
            if (!fDisplayNameDictionary.TryGetValue(entityType, out var displayName))
                return entityType.ToString();

            // This returns the string instance held in the table. Strings are immutable, so a
            // caller cannot change the cached display name through it.
            return displayName;
        }
    }
}
