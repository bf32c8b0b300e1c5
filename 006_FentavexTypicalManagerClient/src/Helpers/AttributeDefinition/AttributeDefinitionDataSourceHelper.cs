/*
 * Builds the option lists used when defining attributes. Each list either pairs an enum member's
 * integer value with a text looked up by resource key, or, for attribute-based take-over, holds
 * attributes fetched from the attribute service and sorted by name. Count definitions get three
 * lists (subtype, scope and value type), and the scope and value-type lists depend on the chosen
 * count main type. Take-over definitions first pick a subtype from a fixed list, then get their
 * value choices from one of two dispatchers: one returns service attributes for the
 * attribute-based subtypes, the other returns enum-based property lists for the rest. The service
 * is held lazily and is only resolved when an attribute-based list is first requested. Every call
 * builds a fresh list, so callers may change what they get back without affecting later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using ResourceHelper = Fentavex.TypicalManager.Client.Properties.Resources;
using EnumAccess = Fentavex.TypicalManager.Client.Interfaces.EnumType;
using AttributeTakeOverIoProperty = Fentavex.TypicalManager.Utils.Enums.AttributeIoType;
using AttributeTakeOverIoChannelProperty = Fentavex.TypicalManager.Utils.Enums.AttributeIoType;
using AttributeTakeOverStationIoProperty = Fentavex.TypicalManager.Utils.Enums.AttributeIoType;
using AttributeTakeOverUnitIoProperty = Fentavex.TypicalManager.Utils.Enums.AttributeIoType;
using AttributeTakeOverProductProperty = Fentavex.TypicalManager.Utils.Enums.AttributeProductType;
using AttributeTakeOverTagProperty = Fentavex.TypicalManager.Utils.Enums.AttributeTagType;
using AttributeTakeOverProductStructureProperty = Fentavex.TypicalManager.Utils.Enums.AttributeProductStructureType;
using AttributeTakeOverSoftwareLocationProperty = Fentavex.TypicalManager.Utils.Enums.AttributeSoftwareLocationType;
using AttributeTakeOverElectricalLocationProperty = Fentavex.TypicalManager.Utils.Enums.AttributeElectricalLocationType;
using AttributeTakeOverCompanyStandardProperty = Fentavex.TypicalManager.Utils.Enums.AttributeCompanyStandardType;
using AttributeTakeOverEntityProperty = Fentavex.TypicalManager.Utils.Enums.AttributePanelType;
using AttributeCountScopeType = Fentavex.TypicalManager.Utils.Enums.AttributeCountScope;
using AttributeCountSubtype = Fentavex.TypicalManager.Interface.BusinessLayer.Enum.AttributeCountMainType;

namespace Fentavex.TypicalManager.Client.Helpers.AttributeDefinition
{
    /// <summary>
    /// Implements the interface explicitly, so its list builders can only be reached through an
    /// IAttributeDefinitionDataSourceHelper reference, not through the concrete class. Holds no
    /// state besides the service handle, so calls do not depend on each other or on their order.
    /// </summary>
    public sealed class AttributeDefinitionDataSourceHelper : IAttributeDefinitionDataSourceHelper
    {
        #region Fields

        /// <summary>
        /// Lazy handle to the attribute service; keeping it unresolved lets the helper be
        /// constructed without creating the service, which is only needed for the attribute-based
        /// take-over lists.
        /// </summary>
        private readonly Lazy<IAttributeService> fAttributeService;
        #endregion

        #region Constructors

        public AttributeDefinitionDataSourceHelper(Lazy<IAttributeService> attributeService)
        {
            // The argument goes through EnsureArg, with the interface name as its label, before
            // being stored; Value is not read here, so construction does not trigger creation of
            // the service.
            fAttributeService = attributeService.EnsureArg(nameof(IAttributeService));
        }
        #endregion
        #region Properties

        /// <summary>
        /// Reading Value creates the service on first use, following Lazy semantics, and returns
        /// the same instance afterwards; the private take-over value method is its only caller.
        /// </summary>
        private IAttributeService AttributeService => fAttributeService.Value;
        #endregion

        #region IAttributeDefinitionDataSourceHelper

        /// <summary>
        /// Returns the eight count subtypes in fixed order, each labelled from its AttributeType_
        /// resource key. The content does not depend on any input, but a new list and new resource
        /// lookups are made on each call.
        /// </summary>
        List<EnumAccess> IAttributeDefinitionDataSourceHelper.CreateCountSubtypeDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeCountSubtype.CountProjectStructure,   ResourceHelper.GetString("AttributeType_CountProjectStructure")),
            new EnumAccess((int)AttributeCountSubtype.CountHardwareStructure,  ResourceHelper.GetString("AttributeType_CountHardwareStructure")),
            new EnumAccess((int)AttributeCountSubtype.CountIOPosition,         ResourceHelper.GetString("AttributeType_CountIOPosition")),
            new EnumAccess((int)AttributeCountSubtype.CountModuleIo,           ResourceHelper.GetString("AttributeType_CountModuleIo")),
            new EnumAccess((int)AttributeCountSubtype.CountModuleDocument,     ResourceHelper.GetString("AttributeType_CountModuleDocument")),
            new EnumAccess((int)AttributeCountSubtype.CountModuleLogical,      ResourceHelper.GetString("AttributeType_CountModuleLogical")),
            new EnumAccess((int)AttributeCountSubtype.CountModuleScada,        ResourceHelper.GetString("AttributeType_CountModuleScada")),
            new EnumAccess((int)AttributeCountSubtype.CountModuleElectrical,   ResourceHelper.GetString("AttributeType_CountModuleElectrical"))
        };

        /// <summary>
        /// Scope choices depend on the main type: IO and module counts get the four location
        /// scopes, and everything else gets hierarchy scopes. Worked counts: CountIO or CountModule
        /// yields 4 entries (Project, Panel, Station, Unit); CountProduct yields 4 (Total, Level,
        /// Children, AllChildren); any other value yields 5, with SingleProduct first.
        /// </summary>
        List<EnumAccess> IAttributeDefinitionDataSourceHelper.CreateCountScopeTypeDataSource(AttributeCountMainType attributeCountMainType)
        {
            // The branches below only add entries and never remove any, so the returned count
            // depends solely on the main type passed in.
            var list = new List<EnumAccess>();
            if (attributeCountMainType == AttributeCountMainType.CountIO ||
                attributeCountMainType == AttributeCountMainType.CountModule)
            {
                // Entries are returned in the order added here: project, panel, station, unit.
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeProject,   ResourceHelper.GetString("AttributeCount_Project")));
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopePanel,     ResourceHelper.GetString("AttributeCount_Panel")));
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeStation,   ResourceHelper.GetString("AttributeCount_Station")));
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeUnit,      ResourceHelper.GetString("AttributeCount_Unit")));
            }
            else
            {
                // Single-product scope is left out only for product counts, so every main type
                // that reaches this branch gets it except CountProduct.
                if (attributeCountMainType != AttributeCountMainType.CountProduct)
                {
                    list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeSingleProduct,    ResourceHelper.GetString("AttributeCount_SingleProduct")));
                }
                // These four hierarchy scopes are added for every main type outside CountIO and
                // CountModule, including values not named anywhere in this method, because no path
                // here throws.
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeTotal,    ResourceHelper.GetString("AttributeCount_Total")));
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeLevel,    ResourceHelper.GetString("AttributeCount_Level")));
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeChildren, ResourceHelper.GetString("AttributeCount_Children")));
                list.Add(new EnumAccess((int)AttributeCountScopeType.ScopeAllChildren,    ResourceHelper.GetString("AttributeCount_AllChildren")));
            }
            return list;
        }

        /// <summary>
        /// Starts from seven value types shared by all main types and appends three IO-channel
        /// value types only for CountIO. CountIO therefore yields 10 entries and every other value
        /// yields 7, with the appended entries always after the shared ones.
        /// </summary>
        List<EnumAccess> IAttributeDefinitionDataSourceHelper.CreateCountValueTypeDataSource(AttributeCountMainType attributeCountMainType)
        {
            var list = new List<EnumAccess>
            {
                new EnumAccess((int)AttributeCountValueType.ValueIndex,    ResourceHelper.GetString("AttributeCountValue_Index")),
                new EnumAccess((int)AttributeCountValueType.ValueSum,      ResourceHelper.GetString("AttributeCountValue_Sum")),
                new EnumAccess((int)AttributeCountValueType.ValueIndexSum, ResourceHelper.GetString("AttributeCountValue_IndexAndSum")),
                new EnumAccess((int)AttributeCountValueType.ValueIsFirst,  ResourceHelper.GetString("AttributeCountValue_IsFirst")),
                new EnumAccess((int)AttributeCountValueType.ValueIsLast,   ResourceHelper.GetString("AttributeCountValue_IsLast")),
                new EnumAccess((int)AttributeCountValueType.ValueIsEven,   ResourceHelper.GetString("AttributeCountValue_IsEven")),
                new EnumAccess((int)AttributeCountValueType.ValueIsOdd,    ResourceHelper.GetString("AttributeCountValue_IsOdd"))
            };
            // Only an exact match on CountIO extends the list; CountModule, although grouped with
            // CountIO for scopes, does not get the channel value types.
            if (attributeCountMainType == AttributeCountMainType.CountIO)
            {
                list.Add(new EnumAccess((int)AttributeCountValueType.ValueIOFirst,    ResourceHelper.GetString("AttributeCountValue_IndexOfFirstIOChannel")));
                list.Add(new EnumAccess((int)AttributeCountValueType.ValueIOLast,     ResourceHelper.GetString("AttributeCountValue_IndexOfLastIOChannel")));
                list.Add(new EnumAccess((int)AttributeCountValueType.ValueIOSum,      ResourceHelper.GetString("AttributeCountValue_SumOfIOChannels")));
            }
            return list;
        }

        /// <summary>
        /// Lists the fourteen take-over subtypes in a fixed, grouped order, and None is not
        /// offered. Each subtype is later passed to the dispatchers below: the three *Attribute
        /// subtypes work only with CreateTakeOverValueDataSource, Io and IoChannel work with both,
        /// and the remaining nine work only with CreateTakeOverValueEnumDataSource.
        /// </summary>
        List<EnumAccess> IAttributeDefinitionDataSourceHelper.CreateTakeOverSubtypeDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeDefinitionTakeOverType.CompanyStandard,          ResourceHelper.GetString("Caption_CompanyStandard")),

            new EnumAccess((int)AttributeDefinitionTakeOverType.Panel,                    ResourceHelper.GetString("Caption_Panel")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.PanelAttribute,           ResourceHelper.GetString("Caption_PanelAttribute")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.Project,                  ResourceHelper.GetString("Caption_Project")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.ProjectAttribute,         ResourceHelper.GetString("Caption_ProjectAttribute")),

            new EnumAccess((int)AttributeDefinitionTakeOverType.ProductStructure,         ResourceHelper.GetString("Caption_ProductStructure")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.Tag,                      ResourceHelper.GetString("Caption_Tag")),

            new EnumAccess((int)AttributeDefinitionTakeOverType.Product,                  ResourceHelper.GetString("Caption_Product")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.ProductAttribute,         ResourceHelper.GetString("Caption_ProductAttribute")),

            new EnumAccess((int)AttributeDefinitionTakeOverType.Io,                       ResourceHelper.GetString("Caption_Io")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.IoChannel,                ResourceHelper.GetString("Caption_IoChannel")),

            new EnumAccess((int)AttributeDefinitionTakeOverType.SoftwareLogicalLocation,  ResourceHelper.GetString("Caption_Logical_Location")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.SoftwareScadaLocation,    ResourceHelper.GetString("Caption_Scada_Location")),
            new EnumAccess((int)AttributeDefinitionTakeOverType.ElectricalLocation,       ResourceHelper.GetString("Caption_Electrical_Location"))
        };

        /// <summary>
        /// Forwards with AttributeIoType.None as the IO type. Because Io and IoChannel need a
        /// specific IO type, this overload only returns a list for PanelAttribute, ProjectAttribute
        /// and ProductAttribute; for Io or IoChannel it ends in NotSupportedException.
        /// </summary>
        List<IAttributeBase> IAttributeDefinitionDataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType) => CreateTakeOverValueDataSource(attributeDefinitionTakeOverType, AttributeIoType.None);

        /// <summary>
        /// Passes both arguments straight through; this overload is the one that can serve Io and
        /// IoChannel, since the IO type picks the attribute interface requested from the service.
        /// </summary>
        List<IAttributeBase> IAttributeDefinitionDataSourceHelper.CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType, AttributeIoType attributeIoType) => CreateTakeOverValueDataSource(attributeDefinitionTakeOverType, attributeIoType);

        /// <summary>
        /// Fetches attributes from the service for the attribute-based take-over subtypes and
        /// returns them as a new list sorted by Name. OrderBy is a stable sort, so attributes with
        /// equal names keep the order the service produced. Subtypes served by enum lists throw
        /// NotSupportedException, and values the switch does not name throw
        /// ArgumentOutOfRangeException carrying the actual value.
        /// </summary>
        private List<IAttributeBase> CreateTakeOverValueDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType, AttributeIoType attributeIoType)
        {
            switch (attributeDefinitionTakeOverType)
            {
                case AttributeDefinitionTakeOverType.PanelAttribute:
                    // For panel-attribute take-over the choices come from the service's company
                    // standard attribute list.
                    return AttributeService.CreateCompanyStandardAttributeList().OrderBy(x => x.Name).ToList();

                case AttributeDefinitionTakeOverType.ProjectAttribute:
                    // For project-attribute take-over the choices come from the service's product
                    // structure attribute list.
                    return AttributeService.CreateProductStructureAttributeList().OrderBy(x => x.Name).ToList();

                case AttributeDefinitionTakeOverType.ProductAttribute:
                    // Product attributes are requested with forProduct set and narrowed by passing
                    // the IAttributeTakeOverProduct Type object as the attribute type.
                    return AttributeService.CreateAttributeList(forProduct: true, attributeType: typeof(IAttributeTakeOverProduct)).OrderBy(x => x.Name).ToList();

                case AttributeDefinitionTakeOverType.Io:
                    // The IO type selects which attribute interface is requested: CommonIO maps to
                    // IAttributeTakeOverIo and UnitIO to IAttributeTakeOverUnitIo. Any other
                    // value, including None from the one-argument overload and StationIOChannel,
                    // falls through to the exception.
                    if (attributeIoType == AttributeIoType.CommonIO)
                    {
                        return AttributeService.CreateAttributeList(forProduct: true, typeof(IAttributeTakeOverIo)).OrderBy(x => x.Name).ToList();
                    }
                    else if (attributeIoType == AttributeIoType.UnitIO)
                    {
                        return AttributeService.CreateAttributeList(forProduct: true, typeof(IAttributeTakeOverUnitIo)).OrderBy(x => x.Name).ToList();
                    }
                    // The exception message is the parameter name string, not the rejected value,
                    // so the IO type that caused the failure is not recorded in it.
                    throw new NotSupportedException(nameof(attributeDefinitionTakeOverType));

                case AttributeDefinitionTakeOverType.IoChannel:
                    // Channel take-over accepts only StationIOChannel, which requests
                    // IAttributeTakeOverStationIoChannel attributes; CommonIO, UnitIO and None all
                    // throw.
                    if (attributeIoType == AttributeIoType.StationIOChannel)
                    {
                        return AttributeService.CreateAttributeList(forProduct: true, typeof(IAttributeTakeOverStationIoChannel)).OrderBy(x => x.Name).ToList();
                    }
                    throw new NotSupportedException(nameof(attributeDefinitionTakeOverType));

                // These subtypes and None have enum-based choices or none at all, so asking here
                // for service attributes is rejected with NotSupportedException rather than the
                // out-of-range error.
                case AttributeDefinitionTakeOverType.Project:
                case AttributeDefinitionTakeOverType.Panel:
                case AttributeDefinitionTakeOverType.Tag:
                case AttributeDefinitionTakeOverType.SoftwareLogicalLocation:
                case AttributeDefinitionTakeOverType.SoftwareScadaLocation:
                case AttributeDefinitionTakeOverType.ElectricalLocation:
                case AttributeDefinitionTakeOverType.ProductStructure:
                case AttributeDefinitionTakeOverType.Product:
                case AttributeDefinitionTakeOverType.CompanyStandard:
                case AttributeDefinitionTakeOverType.None:
                    throw new NotSupportedException(nameof(attributeDefinitionTakeOverType));
                default:
                    // Reached only by values outside the listed cases, such as an arbitrary
                    // integer cast to the enum; the exception carries the actual value.
                    throw new ArgumentOutOfRangeException(nameof(attributeDefinitionTakeOverType), attributeDefinitionTakeOverType, null);
            }
        }

        /// <summary>
        /// Returns the enum-based property choices for a take-over subtype, building each list
        /// fresh through a private builder. The *Attribute subtypes throw NotSupportedException
        /// because their choices come from the service instead. None is not a case here, so unlike
        /// in the attribute dispatcher it reaches the default branch and raises
        /// ArgumentOutOfRangeException.
        /// </summary>
        List<EnumAccess> IAttributeDefinitionDataSourceHelper.CreateTakeOverValueEnumDataSource(AttributeDefinitionTakeOverType attributeDefinitionTakeOverType)
        {
            switch (attributeDefinitionTakeOverType)
            {
                case AttributeDefinitionTakeOverType.CompanyStandard:
                    return CreateTakeOverSubtypeCompanyStandardDataSource();

                case AttributeDefinitionTakeOverType.Panel:
                    return CreateTakeOverSubtypePanelDataSource();

                case AttributeDefinitionTakeOverType.Project:
                    return CreateTakeOverSubtypeProjectDataSource();

                case AttributeDefinitionTakeOverType.ProductStructure:
                    return CreateTakeOverSubtypeProductStructureDataSource();

                case AttributeDefinitionTakeOverType.Tag:
                    return CreateTakeOverSubtypeTagDataSource();

                case AttributeDefinitionTakeOverType.Product:
                    return CreateTakeOverSubtypeProductDataSource();

                case AttributeDefinitionTakeOverType.Io:
                    // Io returns the full station, unit and IO-point property list whatever IO
                    // type the caller uses elsewhere, since this method takes no IO type argument.
                    return CreateTakeOverSubtypeIODataSource();

                case AttributeDefinitionTakeOverType.IoChannel:
                    return CreateTakeOverSubtypeIOChannelDataSource();

                // Logical and SCADA software locations share one builder, so both subtypes get the
                // same four entries.
                case AttributeDefinitionTakeOverType.SoftwareLogicalLocation:
                case AttributeDefinitionTakeOverType.SoftwareScadaLocation:
                    return CreateTakeOverSubtypeSoftwareDataSource();

                case AttributeDefinitionTakeOverType.ElectricalLocation:
                    return CreateTakeOverSubtypeElectricalDataSource();
                case AttributeDefinitionTakeOverType.PanelAttribute:
                case AttributeDefinitionTakeOverType.ProjectAttribute:
                case AttributeDefinitionTakeOverType.ProductAttribute:
                    throw new NotSupportedException(nameof(attributeDefinitionTakeOverType));
                default:
                    throw new ArgumentOutOfRangeException(nameof(attributeDefinitionTakeOverType), attributeDefinitionTakeOverType, null);
            }
        }

        /// <summary>
        /// Company standard take-over offers a single choice, the name, labelled with the shared
        /// AttributeTakeOver_Name key.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeCompanyStandardDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeTakeOverCompanyStandardProperty.Name,       ResourceHelper.GetString("AttributeTakeOver_Name"))
        };

        /// <summary>
        /// Gives the two AttributePanelType entries, name and description, with the shared
        /// take-over labels.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypePanelDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int) AttributeTakeOverEntityProperty.Name,           ResourceHelper.GetString("AttributeTakeOver_Name")),
            new EnumAccess((int) AttributeTakeOverEntityProperty.Description,    ResourceHelper.GetString("AttributeTakeOver_Description"))
        };

        /// <summary>
        /// Produces the same entries as the panel builder; as a separate method, changing it leaves
        /// the panel subtype's list as it is.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeProjectDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int) AttributeTakeOverEntityProperty.Name,           ResourceHelper.GetString("AttributeTakeOver_Name")),
            new EnumAccess((int) AttributeTakeOverEntityProperty.Description,    ResourceHelper.GetString("AttributeTakeOver_Description"))
        };

        /// <summary>
        /// Five product structure properties; the import timestamp takes its label from the
        /// Gridheader_ImportDateTime key rather than a take-over specific key.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeProductStructureDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int) AttributeTakeOverProductStructureProperty.Id,            ResourceHelper.GetString("AttributeTakeOverProductStructure_Id")),
            new EnumAccess((int) AttributeTakeOverProductStructureProperty.Code,          ResourceHelper.GetString("AttributeTakeOverProductStructure_Code")),
            new EnumAccess((int) AttributeTakeOverProductStructureProperty.RefId,         ResourceHelper.GetString("AttributeTakeOverProductStructure_RefId")),
            new EnumAccess((int) AttributeTakeOverProductStructureProperty.ExternalRefId, ResourceHelper.GetString("AttributeTakeOverProductStructure_ExternalRefId")),
            new EnumAccess((int) AttributeTakeOverProductStructureProperty.ImportDateTime, ResourceHelper.GetString("Gridheader_ImportDateTime"))
        };

        /// <summary>
        /// Ten tag properties in two groups of five: Id, Code, CodeDescription,
        /// CodeDescriptionExtra and FullCodeDescription, then the AsPath form of each in the same
        /// order.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeTagDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeTakeOverTagProperty.Id,                     ResourceHelper.GetString("AttributeTakeOverTag_Id")),

            new EnumAccess((int)AttributeTakeOverTagProperty.Code,                   ResourceHelper.GetString("AttributeTakeOverTag_Code")),
            new EnumAccess((int)AttributeTakeOverTagProperty.CodeDescription,        ResourceHelper.GetString("AttributeTakeOverTag_CodeDescription")),
            new EnumAccess((int)AttributeTakeOverTagProperty.CodeDescriptionExtra,    ResourceHelper.GetString("AttributeTakeOverTag_CodeDescriptionExtra")),
            new EnumAccess((int)AttributeTakeOverTagProperty.FullCodeDescription,    ResourceHelper.GetString("AttributeTakeOverTag_FullCodeDescription")),

            new EnumAccess((int)AttributeTakeOverTagProperty.IdAsPath,               ResourceHelper.GetString("AttributeTakeOverTag_IdAsPath")),
            new EnumAccess((int)AttributeTakeOverTagProperty.CodeAsPath,             ResourceHelper.GetString("AttributeTakeOverTag_CodeAsPath")),
            new EnumAccess((int)AttributeTakeOverTagProperty.CodeDescriptionAsPath,  ResourceHelper.GetString("AttributeTakeOverTag_CodeDescriptionAsPath")),

            new EnumAccess((int)AttributeTakeOverTagProperty.CodeDescriptionExtraAsPath, ResourceHelper.GetString("AttributeTakeOverTag_CodeDescriptionExtraAsPath")),
            new EnumAccess((int)AttributeTakeOverTagProperty.FullCodeDescriptionAsPath,  ResourceHelper.GetString("AttributeTakeOverTag_FullCodeDescriptionAsPath"))
        };

        /// <summary>
        /// Eleven product properties: Id, Configuration, the three name forms and Description, then
        /// AsPath variants of Id, the name forms and Description; Configuration has no path form.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeProductDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeTakeOverProductProperty.Id,                     ResourceHelper.GetString("AttributeTakeOverProduct_Id")),
            new EnumAccess((int)AttributeTakeOverProductProperty.Configuration,          ResourceHelper.GetString("AttributeTakeOverProduct_Configuration")),

            new EnumAccess((int)AttributeTakeOverProductProperty.Name,                   ResourceHelper.GetString("AttributeTakeOverProduct_Name")),
            new EnumAccess((int)AttributeTakeOverProductProperty.NameExtra,              ResourceHelper.GetString("AttributeTakeOverProduct_NameExtra")),
            new EnumAccess((int)AttributeTakeOverProductProperty.FullName,               ResourceHelper.GetString("AttributeTakeOverProduct_FullName")),

            new EnumAccess((int)AttributeTakeOverProductProperty.Description,            ResourceHelper.GetString("AttributeTakeOverProduct_Description")),

            new EnumAccess((int)AttributeTakeOverProductProperty.IdAsPath,               ResourceHelper.GetString("AttributeTakeOverProduct_IdAsPath")),
            new EnumAccess((int)AttributeTakeOverProductProperty.NameAsPath,             ResourceHelper.GetString("AttributeTakeOverProduct_NameAsPath")),
            new EnumAccess((int)AttributeTakeOverProductProperty.NameExtraAsPath,        ResourceHelper.GetString("AttributeTakeOverProduct_NameExtraAsPath")),
            new EnumAccess((int)AttributeTakeOverProductProperty.FullNameAsPath,         ResourceHelper.GetString("AttributeTakeOverProduct_FullNameAsPath")),
            new EnumAccess((int)AttributeTakeOverProductProperty.DescriptionAsPath,      ResourceHelper.GetString("AttributeTakeOverProduct_DescriptionAsPath"))
        };

        /// <summary>
        /// Builds 37 entries, all AttributeIoType values: nine station properties, the matching
        /// nine unit properties, then nineteen properties of the IO point itself (position through
        /// terminal, ten additional values, channel and spare flag). The IO-point block is repeated
        /// at the start of the channel list, so keeping the two lists alike means changing it in
        /// both builders.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeIODataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationName,         ResourceHelper.GetString("AttributeTakeOverIO_StationName")),
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationCoding,       ResourceHelper.GetString("AttributeTakeOverIo_StationCoding")),
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationPosition,     ResourceHelper.GetString("AttributeTakeOverIo_StationPosition")),
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationAttribute,    ResourceHelper.GetString("AttributeTakeOverIo_StationProductAttribute")),

            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationTagId,        ResourceHelper.GetString("AttributeTakeOverIo_StationTagId")),
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationProductId,    ResourceHelper.GetString("AttributeTakeOverIo_StationProductId")),
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationStructureId, ResourceHelper.GetString("AttributeTakeOverIo_StationStructureId")),
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationProductName,  ResourceHelper.GetString("AttributeTakeOverIo_StationProductName")),
            new EnumAccess((int)AttributeTakeOverStationIoProperty.StationProductNameExtra, ResourceHelper.GetString("AttributeTakeOverIo_StationProductNameExtra")),

            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitName,               ResourceHelper.GetString("AttributeTakeOverIO_UnitName")),
            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitCoding,             ResourceHelper.GetString("AttributeTakeOverIo_UnitCoding")),
            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitPosition,           ResourceHelper.GetString("AttributeTakeOverIo_UnitPosition")),
            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitAttribute,          ResourceHelper.GetString("AttributeTakeOverIo_UnitProductAttribute")),

            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitTagId,              ResourceHelper.GetString("AttributeTakeOverIo_UnitTagId")),
            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitProductId,          ResourceHelper.GetString("AttributeTakeOverIo_UnitProductId")),
            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitStructureId,        ResourceHelper.GetString("AttributeTakeOverIo_UnitStructureId")),
            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitProductName,        ResourceHelper.GetString("AttributeTakeOverIo_UnitProductName")),
            new EnumAccess((int)AttributeTakeOverUnitIoProperty.UnitProductNameExtra,   ResourceHelper.GetString("AttributeTakeOverIo_UnitProductNameExtra")),

            new EnumAccess((int)AttributeTakeOverIoProperty.Position,                  ResourceHelper.GetString("AttributeTakeOverIo_Position")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Address,                   ResourceHelper.GetString("AttributeTakeOverIo_Address")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Symbolic,                  ResourceHelper.GetString("AttributeTakeOverIo_Symbolic")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Text,                      ResourceHelper.GetString("AttributeTakeOverIo_Text")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Type,                      ResourceHelper.GetString("AttributeTakeOverIo_Type")),
            new EnumAccess((int)AttributeTakeOverIoProperty.SignalType,                ResourceHelper.GetString("AttributeTakeOverIo_SignalType")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Terminal,                  ResourceHelper.GetString("AttributeTakeOverIo_Terminal")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue1,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue1")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue2,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue2")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue3,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue3")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue4,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue4")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue5,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue5")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue6,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue6")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue7,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue7")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue8,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue8")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue9,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue9")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue10,         ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue10")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Channel,                   ResourceHelper.GetString("AttributeTakeOverIo_Channel")),
            new EnumAccess((int)AttributeTakeOverIoProperty.IsSpare,                   ResourceHelper.GetString("AttributeTakeOverIo_IsSpare"))
        };

        /// <summary>
        /// Builds 39 entries: the same nineteen IO-point properties as the IO list without its
        /// station and unit blocks, then twelve channel product, tag and structure properties, five
        /// tag AsPath properties, and finally module attribute, lock flag and priority, which
        /// appear only in this list.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeIOChannelDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeTakeOverIoProperty.Position,                  ResourceHelper.GetString("AttributeTakeOverIo_Position")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Address,                   ResourceHelper.GetString("AttributeTakeOverIo_Address")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Symbolic,                  ResourceHelper.GetString("AttributeTakeOverIo_Symbolic")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Text,                      ResourceHelper.GetString("AttributeTakeOverIo_Text")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Type,                      ResourceHelper.GetString("AttributeTakeOverIo_Type")),
            new EnumAccess((int)AttributeTakeOverIoProperty.SignalType,                ResourceHelper.GetString("AttributeTakeOverIo_SignalType")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Terminal,                  ResourceHelper.GetString("AttributeTakeOverIo_Terminal")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue1,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue1")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue2,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue2")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue3,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue3")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue4,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue4")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue5,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue5")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue6,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue6")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue7,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue7")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue8,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue8")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue9,          ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue9")),
            new EnumAccess((int)AttributeTakeOverIoProperty.AdditionalValue10,         ResourceHelper.GetString("AttributeTakeOverIo_AdditionalValue10")),
            new EnumAccess((int)AttributeTakeOverIoProperty.Channel,                   ResourceHelper.GetString("AttributeTakeOverIo_Channel")),
            new EnumAccess((int)AttributeTakeOverIoProperty.IsSpare,                   ResourceHelper.GetString("AttributeTakeOverIo_IsSpare")),

            new EnumAccess((int)AttributeTakeOverIoChannelProperty.ProductName,     ResourceHelper.GetString("AttributeTakeOverIoChannel_ProductName")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.ProductNameExtra, ResourceHelper.GetString("AttributeTakeOverIoChannel_ProductNameExtra")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.ProductFullName, ResourceHelper.GetString("AttributeTakeOverIoChannel_ProductFullName")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.ProductId, ResourceHelper.GetString("AttributeTakeOverIoChannel_ProductId")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.ProductDescription, ResourceHelper.GetString("AttributeTakeOverIoChannel_ProductDescription")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.TagCode, ResourceHelper.GetString("AttributeTakeOverIoChannel_TagCode")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.TagId, ResourceHelper.GetString("AttributeTakeOverIoChannel_TagId")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.TagCodeDescription, ResourceHelper.GetString("AttributeTakeOverIoChannel_TagCodeDescription")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.TagCodeDescriptionExtra, ResourceHelper.GetString("AttributeTakeOverIoChannel_TagCodeDescriptionExtra")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.FulltagCodeDescription, ResourceHelper.GetString("AttributeTakeOverIoChannel_FullTagCodeDescription")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.StructureCode, ResourceHelper.GetString("AttributeTakeOverIoChannel_StructureCode")),
            new EnumAccess((int)AttributeTakeOverIoChannelProperty.StructureId, ResourceHelper.GetString("AttributeTakeOverIoChannel_StructureId")),

            new EnumAccess((int)AttributeTakeOverIoProperty.TagIdAsPath,                ResourceHelper.GetString("AttributeTakeOverIo_TagIdAsPath")),
            new EnumAccess((int)AttributeTakeOverIoProperty.TagCodeAsPath,              ResourceHelper.GetString("AttributeTakeOverIo_TagCodeAsPath")),
            new EnumAccess((int)AttributeTakeOverIoProperty.TagCodeDescriptionAsPath,   ResourceHelper.GetString("AttributeTakeOverIo_TagCodeDescriptionAsPath")),
            new EnumAccess((int)AttributeTakeOverIoProperty.TagCodeDescriptionExtraAsPath, ResourceHelper.GetString("AttributeTakeOverIo_TagCodeDescriptionExtraAsPath")),
            new EnumAccess((int)AttributeTakeOverIoProperty.FulltagCodeDescriptionAsPath, ResourceHelper.GetString("AttributeTakeOverIo_FullTagCodeDescriptionAsPath")),

            new EnumAccess((int) AttributeTakeOverIoProperty.IoModuleAttribute,    ResourceHelper.GetString("AttributeTakeOverIo_IoModuleAttribute")),
            new EnumAccess((int) AttributeTakeOverIoProperty.IsLocked,             ResourceHelper.GetString("AttributeTakeOverIo_IsLocked")),
            new EnumAccess((int) AttributeTakeOverIoProperty.Priority,             ResourceHelper.GetString("AttributeTakeOverIo_Priority")),
        };

        /// <summary>
        /// Four software location properties; Name and Description reuse the shared take-over
        /// labels, while the two parent entries have their own keys.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeSoftwareDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeTakeOverSoftwareLocationProperty.Name,                  ResourceHelper.GetString("AttributeTakeOver_Name")),
            new EnumAccess((int)AttributeTakeOverSoftwareLocationProperty.Description,           ResourceHelper.GetString("AttributeTakeOver_Description")),
            new EnumAccess((int)AttributeTakeOverSoftwareLocationProperty.ParentName,            ResourceHelper.GetString("AttributeTakeOverSoftwareLocation_ParentName")),
            new EnumAccess((int)AttributeTakeOverSoftwareLocationProperty.ParentDescription,     ResourceHelper.GetString("AttributeTakeOverSoftwareLocation_ParentDescription"))
        };

        /// <summary>
        /// Four electrical location properties (level name and description, page number and page
        /// module description), each with its own label key.
        /// </summary>
        private List<EnumAccess> CreateTakeOverSubtypeElectricalDataSource() => new List<EnumAccess>
        {
            new EnumAccess((int)AttributeTakeOverElectricalLocationProperty.LevelName,               ResourceHelper.GetString("AttributeTakeOverElectricalLocation_LevelName")),
            new EnumAccess((int)AttributeTakeOverElectricalLocationProperty.LevelDescription,        ResourceHelper.GetString("AttributeTakeOverElectricalLocation_LevelDescription")),
            new EnumAccess((int)AttributeTakeOverElectricalLocationProperty.PageNumber,              ResourceHelper.GetString("AttributeTakeOverElectricalLocation_PageNumber")),
            new EnumAccess((int)AttributeTakeOverElectricalLocationProperty.PageModuleDescription,   ResourceHelper.GetString("AttributeTakeOverElectricalLocation_PageModuleDescription"))
        };
        #endregion
    }
}
