/*
 * Presents an engineering DTO through the IDtoDataSource contract by forwarding almost every
 * member to the wrapped DTO. Most members are read-only pass-throughs. The channel address and the
 * I/O symbolic name, signal type, text and allowed signal types can be set, and setting them
 * writes into the shared DTO. Edits made through the wrapper are therefore seen by any other
 * holder of that DTO. A few members rename or combine DTO fields, such as the structure name and
 * the path properties.
 */
using System.Collections.Generic;
using Castle.Core.Internal;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    internal class EngineeringWrapper : IDtoDataSource
    {
        /// <summary>
        /// The DTO is stored without a null check, so a null DTO fails on the first member access.
        /// </summary>
        internal EngineeringWrapper(EngineeringDto dto)
        {
            Dto = dto;
        }

        private EngineeringDto Dto { get; }
        public string Description => Dto.Description;
        public List<AttributeItemSelection> SelectedAttributes => Dto.SelectedAttributes;
        public List<EngineeringDto.SelectedTemplateAttributeDto> SelectedTemplateAttributes => Dto.SelectedTemplateAttributes;
        public GuiPresentationType GuiPresentationType => Dto.GuiPresentationType;
        public int? ProductStructureBaseOid => Dto.ProductStructureBaseOid;
        public int? ParentProjectProductOid => Dto.ParentProjectProductOid;
        public System.Guid? InstanceProductGlobalId => Dto.InstanceProductGlobalId;
        /// <summary>
        /// Uses the structure id and falls back to the structure code only when the id is null; an
        /// empty id is still returned. For example, id null and code "X1" give "X1".
        /// </summary>
        public string StructureName => Dto.StructureId ?? Dto.StructureCode;
        public string ExternalRefId => Dto.ExternalRefId;
        public string TagId => Dto.TagId;
        public string TagCodeDescription => Dto.TagCodeDescription;
        public string TagCodeDescriptionExtra => Dto.TagCodeDescriptionExtra;
        public string ProductId => Dto.ProductId;
        public string ProductNameTranslated => Dto.ProductNameTranslated;
        public string ProductNameExtra => Dto.ProductNameExtra;
        /// <summary>
        /// Both path properties map onto DTO fields with different names.
        /// </summary>
        public string ProductFullNameAsPath => Dto.FullProductNameTranslation;
        public string FullTagCodeDescriptionAsPath => Dto.FullTagCodeDescription;
        public int ProductSequenceNumber => Dto.ProductSequenceNumber;
        public string ProductSequenceNumberAsPath => Dto.ProductSequenceNumberAsPath;
        /// <summary>
        /// The panel names come from the DTO's instance module electrical panel and instance module
        /// I/O panel fields.
        /// </summary>
        public string PanelName => Dto.InstanceModuleElectricalPanelName;
        public string ModuleIoPanelName => Dto.InstanceModuleIoPanelName;
        public string ModuleName => Dto.ModuleName;
        public string ModuleFunction => Dto.ModuleFunction;
        public System.Guid? ModuleGlobalId => Dto.ModuleGlobalId;
        public int? ModuleSequenceNumber => Dto.ModuleSequenceNumber;
        /// <summary>
        /// Setting this writes directly into the DTO.
        /// </summary>
        public string ChannelAddress
        {
            get { return Dto.ChannelAddress; }
            set { Dto.ChannelAddress = value; }
        }
        public bool? ModuleIsSpare => Dto.ModuleIsSpare;
        public string IoTypeName => Dto.IoTypeName;
        public string IoSymbolicName
        {
            get { return Dto.IoSymbolicName; }
            set { Dto.IoSymbolicName = value; }
        }
        public string IoSignalTypeName
        {
            get { return Dto.IoSignalTypeName; }
            set { Dto.IoSignalTypeName = value; }
        }
        public string IoTextItemTranslatedValue
        {
            get { return Dto.IoTextItemTranslatedValue; }
            set { Dto.IoTextItemTranslatedValue = value; }
        }
        public string AllowedIoSignalTypes
        {
            get { return Dto.AllowedIoSignalTypes; }
            set { Dto.AllowedIoSignalTypes = value; }
        }
        /// <summary>
        /// Level holds a number while Level1 to Level10 hold per-level text, and the wrapper does
        /// not link them.
        /// </summary>
        public int Level => Dto.Level;
        public string Level1 => Dto.Level1;
        public string Level2 => Dto.Level2;
        public string Level3 => Dto.Level3;
        public string Level4 => Dto.Level4;
        public string Level5 => Dto.Level5;
        public string Level6 => Dto.Level6;
        public string Level7 => Dto.Level7;
        public string Level8 => Dto.Level8;
        public string Level9 => Dto.Level9;
        public string Level10 => Dto.Level10;
        public string PageNumber => Dto.PageNumber;
        public string TemplateDocumentName => Dto.TemplateDocumentName;
        public string TemplateDocumentTypeName => Dto.TemplateDocumentTypeName;
        public string TemplateName => Dto.TemplateName;
        public string TemplateType => Dto.TemplateType;
        public int TemplateOid => Dto.TemplateOid;
        public string Manufacturer => Dto.Manufacturer;
        public string LocationSequenceNumber => Dto.LocationSequenceNumber;
        public string TemplateSequenceNumber => Dto.TemplateSequenceNumber;
        public override string ToString()
        {
            // Formats as type, oid and structure name; a null oid prints as an empty string.
            return $"{GuiPresentationType} {ProductStructureBaseOid} - {StructureName}";
        }

        /// <summary>
        /// True only when the structure name contains "Hardware product" (case-sensitive) and the
        /// product sequence path is null or empty. For example, "Hardware product A" with path ""
        /// gives true, and with path "1.2" gives false.
        /// </summary>
        public bool IsModuleFromHardwareProduct => StructureName != null && StructureName.Contains("Hardware product") && ProductSequenceNumberAsPath.IsNullOrEmpty();
    }
}
