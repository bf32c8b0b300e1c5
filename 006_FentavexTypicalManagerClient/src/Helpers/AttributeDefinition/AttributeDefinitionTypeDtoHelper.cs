/*
 * Turns attribute model objects into AttributeDefinitionTypeDto values, and converts the enum
 * stored in such a DTO to and from a plain int. GetAttributeTypeDto matches the attribute against
 * a list of interfaces to choose a main type, and for look-up, identifier, count and take-over
 * kinds fills a subtype DTO, using one private builder for each take-over interface.
 * SetEnumAttributeValueToInt reads that stored enum back as an int, and GetTakeOverEnum does the
 * reverse for take-over kinds by casting an int to the enum type that a take-over type uses. The
 * class has no fields, so its methods can be called in any order.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;
using TmGuard = Fentavex.TypicalManager.Guard;
using IAttributeTakeOverStationProduct = Fentavex.TypicalManager.Services.IProductAttributeHolder;
using IAttributeTakeOverUnitProduct = Fentavex.TypicalManager.Services.IProductAttributeCarrier;
using IAttributeTakeOverIoModule = Fentavex.TypicalManager.Services.IProductChannelAttribute;

namespace Fentavex.TypicalManager.Client.Helpers.AttributeDefinition
{
    /// <summary>
    /// Every member is implemented explicitly, so callers can reach it only through an
    /// IAttributeDefinitionTypeDtoHelper reference, not through a reference typed as this class.
    /// </summary>
    public sealed class AttributeDefinitionTypeDtoHelper : IAttributeDefinitionTypeDtoHelper
    {
        #region [====== Public Methods======]

        /// <summary>
        /// Returns a new DTO on each call, built with only the Text main type and with no attribute
        /// or subtype attached.
        /// </summary>
        AttributeDefinitionTypeDto IAttributeDefinitionTypeDtoHelper.GetDefaultAttributeTypeDto()
        {
            return new AttributeDefinitionTypeDto(AttributeMainType.Text);
        }

        /// <summary>
        /// Numeric, Text, Select and Article attributes get only their main type and the attribute.
        /// LookUp also copies LookUpList into a subtype, and Identifier casts ReferenceType to
        /// AttributeIdentifierType. Count uses CreateCountSubtypeDto. Each of the thirteen
        /// take-over interfaces maps to main type TakeOver and gets its own builder, which sets the
        /// TakeOverType that tells them apart.
        /// </summary>
        AttributeDefinitionTypeDto IAttributeDefinitionTypeDtoHelper.GetAttributeTypeDto(IAttributeBase attribute)
        {
            // A null attribute returns WasNotSet without throwing, which is the same result the
            // switch's fallback arm gives for an unrecognised object.
            if (attribute == null)
            {
                return new AttributeDefinitionTypeDto(AttributeMainType.WasNotSet);
            }

            // Arms are tested from top to bottom and the first match wins, so an object
            // implementing more than one of these interfaces gets the earlier arm, and reordering
            // the arms can change the result. The fallback arm drops the attribute and returns a
            // bare WasNotSet DTO.
            return attribute switch
            {
                IAttributeNumeric => new AttributeDefinitionTypeDto(AttributeMainType.Numeric, attribute),
                IAttributeText => new AttributeDefinitionTypeDto(AttributeMainType.Text, attribute),
                IAttributeSelect => new AttributeDefinitionTypeDto(AttributeMainType.Select, attribute),
                IAttributeArticle => new AttributeDefinitionTypeDto(AttributeMainType.Article, attribute),
                IAttributeLookUp lookUp => new AttributeDefinitionTypeDto(AttributeMainType.LookUp, attribute,
                    new AttributeDefinitionSubtypeDto { LookUpList = lookUp.LookUpList }),
                IAttributeTakeOverCompanyStandard companyStandard => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverCompanyStandardSubtypeDto(companyStandard)),
                IAttributeTakeOverPanel panel => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverPanelSubtypeDto(panel)),
                IAttributeTakeOverProject project => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverProjectSubtypeDto(project)),
                IAttributeTakeOverTag tag => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakOverTagSubtypeDto(tag)),
                IAttributeTakeOverProduct product => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverProductSubtypeDto(product)),
                IAttributeTakeOverStationProduct stationProduct => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverStationProductSubtypeDto(stationProduct)),
                IAttributeTakeOverUnitProduct unitProduct => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverUnitProductSubtypeDto(unitProduct)),
                IAttributeTakeOverIoModule ioModule => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverIoModuleSubtypeDto(ioModule)),
                IAttributeTakeOverProductStructure productStructure => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverProductStructureDto(productStructure)),
                IAttributeTakeOverLogicalLocation logical => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverLogicalLocationSubtypeDto(logical)),
                IAttributeTakeOverScadaLocation scada => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverScadaLocationSubtypeDto(scada)),
                IAttributeTakeOverElectricalLocation electrical => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverElectricalLocationSubtypeDto(electrical)),
                IAttributeTakeOverIo io => new AttributeDefinitionTypeDto(AttributeMainType.TakeOver, attribute, CreateTakeOverIoSubtypeDto(io)),
                IAttributeIdentifier identifier => new AttributeDefinitionTypeDto(AttributeMainType.Identifier, attribute, new AttributeDefinitionSubtypeDto { UniqueIdentifier = (AttributeIdentifierType)identifier.ReferenceType }),
                IAttributeCount attributeCount => new AttributeDefinitionTypeDto(AttributeMainType.Count, attribute,
                    CreateCountSubtypeDto(attributeCount)),
                _ => new AttributeDefinitionTypeDto(AttributeMainType.WasNotSet),
            };
        }

        #endregion

        #region [====== Private Methods======]

        private AttributeDefinitionSubtypeDto CreateTakeOverCompanyStandardSubtypeDto(IAttributeTakeOverCompanyStandard companyStandard)
        {
            // The int ReferenceType is cast to AttributeCompanyStandardType and stored boxed in
            // TakeOverValue. An int-to-enum cast does not check that the value is a defined
            // member, so any number passes through unchanged.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.CompanyStandardNumber,
                TakeOverValue = (AttributeCompanyStandardType)companyStandard.ReferenceType,
            };
        }

        private AttributeDefinitionSubtypeDto CreateTakeOverPanelSubtypeDto(IAttributeTakeOverPanel panel)
        {
            var takeOverDtoValue = new AttributeDefinitionSubtypeDto();
            // Exactly one of two fields is filled. When the reference type is Panel, the named
            // panel attribute goes into AttributeToTakeOver and TakeOverValue is not assigned. Any
            // other value becomes PanelGrid, with the enum in TakeOverValue and
            // AttributeToTakeOver not assigned.
            if (panel.ReferenceType == (int)AttributePanelType.Panel)
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.PanelAttribute;
                takeOverDtoValue.AttributeToTakeOver = panel.PanelAttribute;
            }
            else
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.PanelGrid;
                takeOverDtoValue.TakeOverValue = (AttributePanelType)panel.ReferenceType;
            }
            return takeOverDtoValue;
        }

        private AttributeDefinitionSubtypeDto CreateTakeOverProjectSubtypeDto(IAttributeTakeOverProject project)
        {
            var takeOverDtoValue = new AttributeDefinitionSubtypeDto();
            // Uses the same two-way split as the panel builder. ProjectAttribute copies the named
            // project attribute, and every other reference type becomes ProjectNewDocument
            // carrying the cast enum.
            if (project.ReferenceType == (int)AttributeProjectType.ProjectAttribute)
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.ProjectAttribute;
                takeOverDtoValue.AttributeToTakeOver = project.ProjectAttribute;
            }
            else
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.ProjectNewDocument;
                takeOverDtoValue.TakeOverValue = (AttributeProjectType)project.ReferenceType;
            }
            return takeOverDtoValue;
        }
        private AttributeDefinitionSubtypeDto CreateTakOverTagSubtypeDto(IAttributeTakeOverTag tag)
        {
            // Tag take-overs have one form only, so the cast ReferenceType is always stored and no
            // attribute name is set.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.TagPropertie,
                TakeOverValue = (AttributeTagType)tag.ReferenceType,
            };
        }

        private AttributeDefinitionSubtypeDto CreateTakeOverProductSubtypeDto(IAttributeTakeOverProduct product)
        {
            var takeOverDtoValue = new AttributeDefinitionSubtypeDto();
            // Device means a named product attribute is taken over, so ProductInfo is set with
            // ProductAttribute. Every other reference type becomes ProductNewDocument with the
            // cast enum and no attribute name.
            if (product.ReferenceType == (int)AttributeProductType.Device)
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.ProductInfo;
                takeOverDtoValue.AttributeToTakeOver = product.ProductAttribute;
            }
            else
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.ProductNewDocument;
                takeOverDtoValue.TakeOverValue = (AttributeProductType)product.ReferenceType;
            }
            return takeOverDtoValue;
        }
        private AttributeDefinitionSubtypeDto CreateTakeOverStationProductSubtypeDto(IAttributeTakeOverStationProduct stationProduct)
        {
            // ReferenceType is not read here. TakeOverValue is fixed to Station, and that value
            // alone separates this result from the unit-product one below, because both use
            // FunctionalSchemeProduct.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.FunctionalSchemeProduct,
                TakeOverValue = AttributeIoType.Station,
                AttributeToTakeOver = stationProduct.ProductAttribute,
            };
        }

        private AttributeDefinitionSubtypeDto CreateTakeOverUnitProductSubtypeDto(IAttributeTakeOverUnitProduct unitProduct)
        {
            // This matches the station builder except that TakeOverValue is fixed to Unit.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.FunctionalSchemeProduct,
                TakeOverValue = AttributeIoType.Unit,
                AttributeToTakeOver = unitProduct.ProductAttribute,
            };
        }
        private AttributeDefinitionSubtypeDto CreateTakeOverIoModuleSubtypeDto(IAttributeTakeOverIoModule ioModule)
        {
            // This is the only fixed-value builder that also copies a channel number. It shares
            // TakeOverType IoModuleBios with the channel branch of CreateTakeOverIoSubtypeDto.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.IoModuleBios,
                ChannelNumber = ioModule.ChannelNumber,
                TakeOverValue = AttributeIoType.IoModule,
                AttributeToTakeOver = ioModule.ProductAttribute,
            };

        }
        private AttributeDefinitionSubtypeDto CreateTakeOverProductStructureDto(IAttributeTakeOverProductStructure productStructure)
        {
            // The cast ReferenceType is stored as an AttributeProductStructureType, and no
            // attribute name is set.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.ProductStructureNewDocument,
                TakeOverValue = (AttributeProductStructureType)productStructure.ReferenceType,
            };
        }
        private AttributeDefinitionSubtypeDto CreateTakeOverLogicalLocationSubtypeDto(IAttributeTakeOverLogicalLocation logical)
        {
            // Logical and SCADA locations both store an AttributeSoftwareLocationType, so only
            // TakeOverType tells the two results apart.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.LogicalLocationInfo,
                TakeOverValue = (AttributeSoftwareLocationType)logical.ReferenceType,
            };
        }

        private AttributeDefinitionSubtypeDto CreateTakeOverScadaLocationSubtypeDto(IAttributeTakeOverScadaLocation scada)
        {
            // This is the same enum as the logical-location builder, with ScadaLocationInfo as the
            // distinguishing TakeOverType.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.ScadaLocationInfo,
                TakeOverValue = (AttributeSoftwareLocationType)scada.ReferenceType,
            };
        }

        private AttributeDefinitionSubtypeDto CreateTakeOverElectricalLocationSubtypeDto(IAttributeTakeOverElectricalLocation electrical)
        {
            // The cast ReferenceType is stored as an AttributeElectricalLocationType.
            return new AttributeDefinitionSubtypeDto
            {
                TakeOverType = AttributeDefinitionTakeOverType.ElectricalLocationInfo,
                TakeOverValue = (AttributeElectricalLocationType)electrical.ReferenceType,
            };
        }

        private AttributeDefinitionSubtypeDto CreateTakeOverIoSubtypeDto(IAttributeTakeOverIo io)
        {
            var takeOverDtoValue = new AttributeDefinitionSubtypeDto();
            // In both branches ReferenceType is cast to AttributeIoType. The flag decides whether
            // the result looks like an IO-module channel, with IoModuleBios and a ChannelNumber,
            // or like a functional-scheme product, with no channel. These are the same two
            // TakeOverType values that the fixed-value station, unit and IO-module builders
            // produce.
            if (io.IsTakeOverIoChannel)
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.IoModuleBios;
                takeOverDtoValue.TakeOverValue = (AttributeIoType)io.ReferenceType;
                takeOverDtoValue.ChannelNumber = io.ChannelNumber;
            }
            else
            {
                takeOverDtoValue.TakeOverType = AttributeDefinitionTakeOverType.FunctionalSchemeProduct;
                takeOverDtoValue.TakeOverValue = (AttributeIoType)io.ReferenceType;
            }
            return takeOverDtoValue;
        }

        private AttributeDefinitionSubtypeDto CreateCountSubtypeDto(IAttributeCount attributeCount)
        {
            // MainType, ValueType and FilterString are copied as they are, and only ReferenceType
            // is converted, cast to AttributeCountScope.
            return new AttributeDefinitionSubtypeDto
            {
                CountType = attributeCount.MainType,
                CountScope = (AttributeCountScope)attributeCount.ReferenceType,
                CountValueType = attributeCount.ValueType,
                FilterString = attributeCount.FilterString,
            };
        }

        #endregion

        #region [====== Interface Methods======]

        /// <summary>
        /// Undoes the enum casts made when the DTO was built. Identifier returns UniqueIdentifier,
        /// Count returns CountScope, and TakeOver returns whichever enum sits boxed in
        /// TakeOverValue. For example, an identifier attribute with ReferenceType 2 yields
        /// UniqueIdentifier (AttributeIdentifierType)2, and this method gives 2 back.
        /// </summary>
        int IAttributeDefinitionTypeDtoHelper.SetEnumAttributeValueToInt(AttributeDefinitionTypeDto attributeDefinitionTypeDto)
        {
            // Only the DTO itself is checked. For Identifier, Count and TakeOver the method goes
            // on to read SubtypeDto, so callers must supply one for those kinds.
            TmGuard.ArgumentNotNull(attributeDefinitionTypeDto, nameof(AttributeDefinitionTypeDto));

            switch (attributeDefinitionTypeDto.AttributeMainType)
            {
                case AttributeMainType.Identifier:
                    return (int)attributeDefinitionTypeDto.SubtypeDto.UniqueIdentifier;
                case AttributeMainType.Count:
                    return (int)attributeDefinitionTypeDto.SubtypeDto.CountScope;
                case AttributeMainType.TakeOver:
                    {
                        var takeOverValue = attributeDefinitionTypeDto.SubtypeDto.TakeOverValue;
                        // The cases are type patterns on the boxed value. They name distinct enum
                        // types, so their order does not matter. A null value, or a value of any
                        // other type, matches no case.
                        switch (takeOverValue)
                        {
                            case AttributeCompanyStandardType attributeCompanyStandardType:
                                return (int)attributeCompanyStandardType;
                            case AttributePanelType panelType:
                                return (int)panelType;
                            case AttributeProjectType projectType:
                                return (int)projectType;
                            case AttributeTagType tagType:
                                return (int)tagType;
                            case AttributeProductType productType:
                                return (int)productType;
                            case AttributeProductStructureType productStructureType:
                                return (int)productStructureType;
                            case AttributeSoftwareLocationType locationType:
                                return (int)locationType;
                            case AttributeElectricalLocationType electricalType:
                                return (int)electricalType;
                            case AttributeIoType ioType:
                                return (int)ioType;
                        }
                        // Leaving the outer switch here sends an unmatched take-over value to the
                        // ArgumentOutOfRangeException at the end, not to NotSupportedException.
                        break;
                    }
                // These kinds hold no enum-backed value, so NotSupportedException marks a request
                // that makes no sense for them.
                case AttributeMainType.Numeric:
                case AttributeMainType.Text:
                case AttributeMainType.Select:
                case AttributeMainType.Article:
                case AttributeMainType.LookUp:
                case AttributeMainType.WasNotSet:
                    throw new System.NotSupportedException();
            }

            // This is reached by a main type the switch does not list, or by a TakeOver DTO whose
            // TakeOverValue matched none of the enum cases.
            throw new System.ArgumentOutOfRangeException();
        }

        /// <summary>
        /// This is the reverse of SetEnumAttributeValueToInt for take-over kinds. The take-over
        /// type selects the enum, and take-over types that share an enum in the builders share a
        /// case here. For example, ScadaLocationInfo with 3 returns
        /// (AttributeSoftwareLocationType)3 boxed as System.Enum. Placed in TakeOverValue of a
        /// TakeOver DTO, that value is read back as 3.
        /// </summary>
        System.Enum IAttributeDefinitionTypeDtoHelper.GetTakeOverEnum(AttributeDefinitionTakeOverType takeOverType, int enumIndex)
        {
            switch (takeOverType)
            {
                case AttributeDefinitionTakeOverType.CompanyStandardNumber:
                    return (AttributeCompanyStandardType)enumIndex;
                case AttributeDefinitionTakeOverType.PanelAttribute:
                case AttributeDefinitionTakeOverType.PanelGrid:
                    return (AttributePanelType)enumIndex;
                case AttributeDefinitionTakeOverType.ProjectAttribute:
                case AttributeDefinitionTakeOverType.ProjectNewDocument:
                    return (AttributeProjectType)enumIndex;
                case AttributeDefinitionTakeOverType.TagPropertie:
                    return (AttributeTagType)enumIndex;
                case AttributeDefinitionTakeOverType.ProductInfo:
                case AttributeDefinitionTakeOverType.ProductNewDocument:
                    return (AttributeProductType)enumIndex;
                case AttributeDefinitionTakeOverType.ProductStructureNewDocument:
                    return (AttributeProductStructureType)enumIndex;
                case AttributeDefinitionTakeOverType.LogicalLocationInfo:
                case AttributeDefinitionTakeOverType.ScadaLocationInfo:
                    return (AttributeSoftwareLocationType)enumIndex;
                case AttributeDefinitionTakeOverType.ElectricalLocationInfo:
                    return (AttributeElectricalLocationType)enumIndex;
                case AttributeDefinitionTakeOverType.FunctionalSchemeProduct:
                case AttributeDefinitionTakeOverType.IoModuleBios:
                    return (AttributeIoType)enumIndex;
                // Any take-over type not listed, including a number outside the defined members,
                // throws here. The int itself is never range-checked, because the casts accept any
                // value.
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }
        #endregion
    }
}
